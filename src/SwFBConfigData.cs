/// <summary>
/// Plain configuration holders with public fields and no logic: global settings, player stats, loot
/// waves and rates, avatar price, stat upgrade curves, and weapon and equipment entries.
/// </summary>
public class GlobalConfig
{
    public int startMoney;
	public int enemyLimit;
    public float resolution;
}

public class PlayerConfig
{
	public float hp;
	public float walkSpeed;
    public int upgradeArmorPrice;
    public float upPriceFactor;
    public int maxArmorLevel;
}

public class LootConfig
{
	public int giveAtWave;
	public int fromWave;
	public int toWave;
	public float rate;
	public float increaseRate;
}

public class AvatarConfig
{
    public int price;
}

public class UpgradeConfig
{
    public float baseData;
    public float upFactor;
    public float basePrice;
    public float upPriceFactor;
    public float maxLevel;
}

public class OldWeaponConfig
{
    public int gunID;
    public string name;
    public WeaponType wType;
    public float moveSpeedDrag;
    public float range;
    public int price;
    public int bulletPrice;
    public int initBullet;

    public int bullet;
    
    public float flySpeed;
    /// <summary>
    /// Damage, attack rate and accuracy each use their own UpgradeConfig.
    /// </summary>
    public UpgradeConfig damageConf;
    public UpgradeConfig attackRateConf;
    public UpgradeConfig accuracyConf;
    /// <summary>
    /// Weapons and equipment both carry a LootConfig for their loot settings.
    /// </summary>
    public LootConfig lootConf;
}

public class EquipConfig
{
    public float effectValue;
    public LootConfig lootConf;
}

public abstract class BaseCompareCondition
{
    /// <summary>
    /// Subclasses decide per GameUnit whether the condition holds.
    /// </summary>
    public abstract bool IsTriggered(GameUnit gameUnit);
}

/// <summary>
/// Declares no members.
/// </summary>
public class BaseCompareData
{
}
