// The start: plays Unity's part for the game's scripts — builds the first scene, registers the prefabs and scenes, runs frames and reads the player's actions from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		HostSetup.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!HostActions.Run(line.Trim()) || UnityStandIn.QuitRequested)
			{
				break;
			}
		}
		return 0;
	}
}
