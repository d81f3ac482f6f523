public class RemotePlayer : Player
{
}
