/// <summary>
/// The world's phases: playing, the boss switch, and the lose or win game-over screens.
/// </summary>
public enum GameState
{
	Playing,
	SwitchBossLevel,
	GameOverUILose,
	GameOverUIWin
}
