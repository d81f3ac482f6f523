using UnityEngine;

// Moves the UI between its phases; the online menu phase is the MultiMenu scene.
public class UIStateManager
{
	public const string ONLINE_MENU_SCENE = "MultiMenu";

	public void FrGoToPhase(UIPhaseMachine.UIPhaseID phase)
	{
		Application.LoadLevel(ONLINE_MENU_SCENE);
	}
}
