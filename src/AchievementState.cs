public class AchievementState
{
}
