// A field around (x, z) that pushes players away, or pulls them in when isAttract, for its time.
public class BlackHole
{
	public float x;
	public float z;
	public float radius;
	public float speed;
	public Player owner;
	public float BlackHoleDuringTime;
	public bool isAttract;
}
