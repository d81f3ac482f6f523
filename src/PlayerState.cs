/*
 * Declares NextState, which concrete player states implement to advance a Player by deltaTime.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

public abstract class PlayerState : GameUnitState
{
	public abstract void NextState(Player player, float deltaTime);
}
