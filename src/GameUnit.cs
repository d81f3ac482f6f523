public class GameUnit
{
}
