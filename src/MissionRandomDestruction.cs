using UnityEngine;

/// <summary>
/// This mission has no win or fail logic of its own. It stays in whatever state mProcess holds.
/// </summary>
public class MissionRandomDestruction : Mission
{
	public MissionRandomDestruction()
	{
	}

	// Load Config
	public override void LoadConfig(int i)
	{
		base.LoadConfig(i);
	}

	// Level Start
	public override void LevelStart()
	{
		base.LevelStart();
		
		mProcess = EMissionProcess.NORMAL;
	}
	
	// Check If Complete, every frame
	public override EMissionProcess CheckIfComplete()
	{
		return mProcess;
	}
	
	
}
