public enum BulletType
{
	Ray,
	Projectile
}
