public class BulletScript
{
	protected Player mPlayer;

	public static BulletScript CreateBullet(BulletType type, Player player)
	{
		BulletScript bullet = null;
		switch (type)
		{
		case BulletType.Ray:
			bullet = new BulletRay();
			break;
		}
		if (bullet != null)
		{
			bullet.mPlayer = player;
		}
		return bullet;
	}
}
