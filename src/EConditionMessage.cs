/// <summary>
/// Messages for an enemy's HandleMessage; the base Enemy answers false to each.
/// </summary>
public enum EConditionMessage
{
	EMakeDecisionInIdle,
	EChangeTargetPositionInCoop,
	ELookAtTargetPostion,
	ENeedUpdateTargetPosition,
	EMakeDecisionInSkillIdle
}
