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
		case BulletType.Projectile:
			bullet = new BulletProjectile();
			break;
		}
		// Any unlisted type yields null with no player attached.
		if (bullet != null)
		{
			bullet.mPlayer = player;
		}
		return bullet;
	}
}
