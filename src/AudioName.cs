/*
 * Gathers the sound and music asset paths used across the game into one set of string fields, so
 * callers can name a field instead of repeating a path. Each value is a slash-separated path with
 * no file extension. The older menu, pickup, sword and machine gun sounds sit under "_Old/_Audio",
 * and the rest under "Audio/SFX", "Audio/BGM" or "Audio/Prefab". The class has no methods and no
 * state beyond these strings. Whatever code loads a value has to find an asset with exactly that
 * folder and file name, character for character, so any edit to a string must match the file as it
 * actually exists.
 */
using UnityEngine;

/// <summary>
/// Every field is public static and neither readonly nor const. Any code may reassign one at
/// runtime, and every later reader then sees the new path, because there is only one copy of each
/// value, shared by all callers.
/// </summary>
public class AudioName
{
    /// <summary>
    /// This first block points into "_Old/_Audio/menu", a different root from the "Audio/SFX/Menu"
    /// entries further down. Both sets sit side by side, so the field chosen decides which folder's
    /// sound is used.
    /// </summary>
    public static string CLICK = "_Old/_Audio/menu/click_ok";
    public static string CLICK_BACK = "_Old/_Audio/menu/click_back";
    /// <summary>
    /// Both the field CANCLE and the file "back_cancle" are spelled as written here. Renaming the
    /// field changes every caller, and changing the string must follow the real file name.
    /// </summary>
    public static string CANCLE = "_Old/_Audio/menu/back_cancle";
    public static string PAUSE = "_Old/_Audio/menu/pause";
    public static string PAUSE_BACK = "_Old/_Audio/menu/pause_back";
    public static string SWITCH_ITEM = "_Old/_Audio/menu/switch_items";
    public static string MOUNT_WEAPON = "_Old/_Audio/menu/mount_weapon";
    public static string MOUNT_GEARS = "_Old/_Audio/menu/mount_gears";

    public static string RANK_UP = "_Old/_Audio/menu/rankup";

    /// <summary>
    /// MONEY_UP is the only entry taken from the "_Old/_Audio/pickup" folder.
    /// </summary>
    public static string MONEY_UP = "_Old/_Audio/pickup/moneyup";
	
	/// <summary>
	/// These field names use BOTTON, while the paths use Button. Only the path string has to match
	/// the asset, so the field spelling can stay as it is without affecting loading.
	/// </summary>
	public static string MENU_BOTTON_BUY = "Audio/SFX/Menu/Menu_ButtonBuy";
	public static string MENU_BOTTON_DRAG = "Audio/SFX/Menu/Menu_ButtonDrag";
	/// <summary>
	/// The file this points to is named "Menu_ButtonEquipt", not "Equipped" as the field name
	/// suggests.
	/// </summary>
	public static string MENU_BOTTON_EQUIPPED = "Audio/SFX/Menu/Menu_ButtonEquipt";
	public static string MENU_BOTTON_OK = "Audio/SFX/Menu/Menu_ButtonOK";
	public static string MENU_BOTTON_SELECT = "Audio/SFX/Menu/Menu_ButtonSelect";
	public static string MENU_MISSION_DIALOGUE = "Audio/SFX/Menu/Menu_MissionDialogue";
	public static string MENU_MISSION_END_SUM = "Audio/SFX/Menu/Menu_MissionEndSum";
	public static string MENU_MISSION_PROGRESS = "Audio/SFX/Menu/Menu_MissionProgress";
	public static string MENU_MISSION_TEXT = "Audio/SFX/Menu/Menu_MissionText";
	public static string MENU_BOTTON_CANCEL = "Audio/SFX/Menu/Menu_ButtonCancel";
	public static string MENU_DOOR_OPEN = "Audio/SFX/Menu/Menu_MainMenuDoorOpen";
	/// <summary>
	/// MENU_MUSIC_NAME holds a bare name with no folder part, unlike every other field in this
	/// class. It is not a path into the same asset tree as its neighbours.
	/// </summary>
	public static string MENU_MUSIC_NAME = "MenuMusic";
	
	/// <summary>
	/// The two menu entries point into "Audio/Prefab", while the stage, win, lose and boss tracks
	/// below point into "Audio/BGM".
	/// </summary>
	public static string BGM_MENU_SINGLE = "Audio/Prefab/menu_single";
	public static string BGM_MENU_ONLINE = "Audio/Prefab/menu_online";
	public static string BGM_NORMAL_STAGE = "Audio/BGM/single_level";
	public static string BGM_WIN = "Audio/BGM/4_win_loop";
	public static string BGM_LOSE = "Audio/BGM/6_lose_loop";
	public static string BGM_BOSS = "Audio/BGM/7_boss";
	
	/// <summary>
	/// The player win and lose sounds live under "Audio/SFX/Player" and are separate fields from
	/// BGM_WIN and BGM_LOSE above, so each has its own path to keep in step with its file.
	/// </summary>
	public static string PLAYER_WIN = "Audio/SFX/Player/3_win";
	public static string PLAYER_LOSE = "Audio/SFX/Player/5_lose";
	public static string PLAYER_DEAD = "Audio/SFX/Player/Player_Dead";
	public static string PLAYER_FLOAT = "Audio/SFX/Player/Player_Float";
	public static string PLAYER_FOOTSTEP = "Audio/SFX/Player/Player_Footstep";
	public static string PLAYER_HIT_HEAVY = "Audio/SFX/Player/Player_Hit_heavy";
	public static string PLAYER_HIT_LIGHT = "Audio/SFX/Player/Player_Hit_light";
	public static string PLAYER_HURT = "Audio/SFX/Player/Player_Hurt";
	/// <summary>
	/// The field is spelled SHILED, but the file is "ShieldActive". The string follows the file.
	/// </summary>
	public static string PLAYER_SHILED_ACTIVE = "Audio/SFX/Player/ShieldActive";
	
	/// <summary>
	/// The vehicle paths do not share one naming pattern: the open and idle files carry a
	/// "Vechicle_01_" prefix, while the move and shoot files start with "01_". A new vehicle path
	/// should be copied from the real file name rather than built from its neighbours.
	/// </summary>
	public static string ATV_MINI_OPEN = "Audio/SFX/Vehicle/Vechicle_01_ATVmini_Open";
	public static string ATV_MINI_MOVE = "Audio/SFX/Vehicle/01_ATVmini_Move";
	public static string ATV_MINI_IDLE = "Audio/SFX/Vehicle/Vechicle_01_ATVmini_Idle";
	public static string ATV_MINI_SHOOT = "Audio/SFX/Vehicle/01_ATVmini_Shoot";
	public static string UNCC_TURRET_OPEN = "Audio/SFX/Vehicle/Vechicle_02_Turret_Open";
	public static string UNCC_TURRET_SHOOT = "Audio/SFX/Vehicle/Vechicle_02_Turret_Shoot";
	
	/// <summary>
	/// Weapon file names mix lower and upper case, for example "gun_01_smg" beside
	/// "Gun_04_LaserShotgun". Each string has to match its own file as written.
	/// </summary>
	public static string GUN_01_SMG = "Audio/SFX/Weapon/gun_01_smg";
	public static string GUN_02_SHOTGUN = "Audio/SFX/Weapon/gun_02_shotgun";
	public static string GUN_03_RPG = "Audio/SFX/Weapon/gun_03_RPG";
	public static string GUN_03_RPG_BOOM = "Audio/SFX/Weapon/gun_03_RPG_boom";
	public static string GUN_04_LaserShotgun = "Audio/SFX/Weapon/Gun_04_LaserShotgun";
	public static string GUN_05_LaserRifle = "Audio/SFX/Weapon/Gun_05_LaserRifle";
	public static string GUN_06_DoublePistol = "Audio/SFX/Weapon/Gun_06_DoublePistol";
	/// <summary>
	/// The railgun has two entries, one for the charge and one for the shot. Their files differ in
	/// case as well: "Charge" against "shoot".
	/// </summary>
	public static string GUN_07_RailgunCharge = "Audio/SFX/Weapon/Gun_07_RailGun_Charge";
	public static string GUN_07_RailgunShot = "Audio/SFX/Weapon/Gun_07_RailGun_shoot";
	
	//sword audio
	public static string SWORD_SWING = "_Old/_Audio/light_sword/light_sword_swing01";
    /// <summary>
    /// Both older sword entries point into "_Old/_Audio/light_sword". This is a separate folder
    /// from the blade swing files in "Audio/SFX/Weapon" further down.
    /// </summary>
    public static string SWORD_HIT = "_Old/_Audio/light_sword/light_sword01";
    //machine gun 
    public static string MACHINE_GUN = "_Old/_Audio/machinegun/M-27B1_FiringSound_02";
    /// <summary>
    /// Although it sits after the old machine gun entry, this path points into the newer
    /// "Audio/SFX/Weapon" folder, beside the plain double pistol file.
    /// </summary>
    public static string GUN_06_ChargeDoublePistol = "Audio/SFX/Weapon/Gun_06_DoublePistol_PowerAttack";

    /// <summary>
    /// The left and right swing paths contain a space before "left" and "right". The space is part
    /// of the file name and must be kept.
    /// </summary>
    public static string SWORD_LEFT = "Audio/SFX/Weapon/Weapon_BladeSwing1 left";
    public static string SWORD_RIGHT = "Audio/SFX/Weapon/Weapon_BladeSwing1 right";
    public static string SWORD_ROTATE = "Audio/SFX/Weapon/Weapon_BladeSwing2";
	
	/// <summary>
	/// General enemy sounds sit directly in "Audio/SFX/Enemy", while each boss group below has its
	/// own subfolder.
	/// </summary>
	public static string ENEMY_AMBIENT1_DIGGER = "Audio/SFX/Enemy/Enemy_Ambient1_Digger";
	public static string ENEMY_SMASH01 = "Audio/SFX/Enemy/Enemy_smash1";
	public static string ENEMY_SMASH02 = "Audio/SFX/Enemy/Enemy_smash2";
	
	/// <summary>
	/// Each boss subfolder is named after the boss, but the files inside carry a numbered prefix:
	/// Slasher files start "Boss1_", DeadEye "Boss2_", FrostStone "Boss3_", Cerberlisk "Boss4_" and
	/// CrimsonQueen "Boss5_". A search by folder name and a search by file prefix therefore find
	/// the same files under different names.
	/// </summary>
	public static string SLASHER_ATTACK01 = "Audio/SFX/Enemy/Slasher/Boss1_Attack01";
	public static string SLASHER_ATTACK03 = "Audio/SFX/Enemy/Slasher/Boss1_Attack03";
	public static string SLASHER_ATTACKED = "Audio/SFX/Enemy/Slasher/Boss1_Attacked";
	public static string SLASHER_DASH02 = "Audio/SFX/Enemy/Slasher/Boss1_Dash02";
	public static string SLASHER_DEAD = "Audio/SFX/Enemy/Slasher/Boss1_Dead";
	public static string SLASHER_RAGE = "Audio/SFX/Enemy/Slasher/Boss1_Rage";
	public static string SLASHER_RANGE01 = "Audio/SFX/Enemy/Slasher/Boss1_Range01";
	public static string SLASHER_RANGE02 = "Audio/SFX/Enemy/Slasher/Boss1_Range02";
    public static string SLASHER_RUN = "Audio/SFX/Enemy/Slasher/Boss1_Run";
	public static string SLASHER_SPIKE_EXPLODE = "Audio/SFX/Enemy/Slasher/Boss1_Spike_Explode";
	public static string SLASHER_STEPBACK = "Audio/SFX/Enemy/Slasher/Boss1_Stepback";
	public static string SLASHER_WEAPON_ATTACK01 = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Attack01";
	public static string SLASHER_WEAPON_ATTACK02 = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Attack02";
	public static string SLASHER_WEAPON_DASH02 = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Dash02";
	public static string SLASHER_WEAPON_DROP = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Drop";
	public static string SLASHER_WEAPON_GET = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Get";
	public static string SLASHER_WEAPON_HIT = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Hit";
	public static string SLASHER_WEAPON_SPIN = "Audio/SFX/Enemy/Slasher/Boss1_Weapon_Spin";
	
	public static string DEADEYE_ATTACK01 = "Audio/SFX/Enemy/DeadEye/Boss2_Attack01";
	public static string DEADEYE_ATTACK03 = "Audio/SFX/Enemy/DeadEye/Boss2_Attack03";
	public static string DEADEYE_ATTACKED = "Audio/SFX/Enemy/DeadEye/Boss2_Attacked";
	public static string DEADEYE_DEAD = "Audio/SFX/Enemy/DeadEye/Boss2_Dead";
	public static string DEADEYE_DASH = "Audio/SFX/Enemy/DeadEye/Boss2_Dash";
	public static string DEADEYE_LEAP_ATTACK = "Audio/SFX/Enemy/DeadEye/Boss2_Leapattack";
	/// <summary>
	/// The three laser files share a "Boss2_NonAni_" prefix that the field names leave out.
	/// Searching the assets for the field name alone will not find them.
	/// </summary>
	public static string DEADEYE_LASER_LONG0 = "Audio/SFX/Enemy/DeadEye/Boss2_NonAni_LaserLong0";
	public static string DEADEYE_LASER_LONG1 = "Audio/SFX/Enemy/DeadEye/Boss2_NonAni_LaserLong1";
	public static string DEADEYE_LASER_SHORT = "Audio/SFX/Enemy/DeadEye/Boss2_NonAni_LaserShort";
	public static string DEADEYE_RAGE = "Audio/SFX/Enemy/DeadEye/Boss2_Rage";
	public static string DEADEYE_RANGE03 = "Audio/SFX/Enemy/DeadEye/Boss2_Range03";
	public static string DEADEYE_ROCK_ATTACK = "Audio/SFX/Enemy/DeadEye/Boss2_Rockattack";
	public static string DEADEYE_ROCK_FALL = "Audio/SFX/Enemy/DeadEye/Boss2_Rockfall";
	public static string DEADEYE_ROOF_DOWN = "Audio/SFX/Enemy/DeadEye/Boss2_Roofdown";
	public static string DEADEYE_RUN = "Audio/SFX/Enemy/DeadEye/Boss2_Run";
	/// <summary>
	/// This entry pairs with the END entry below it. The end file is named "Roofrange04end", with
	/// no separator before "end".
	/// </summary>
	public static string DEADEYE_ROOF_RANGE04 = "Audio/SFX/Enemy/DeadEye/Boss2_Roofrange04";
	public static string DEADEYE_ROOF_RANGE04_END = "Audio/SFX/Enemy/DeadEye/Boss2_Roofrange04end";
	
	public static string FROSTSTONE_RUN = "Audio/SFX/Enemy/FrostStone/Boss3_Run";
	public static string FROSTSTONE_RAGE = "Audio/SFX/Enemy/FrostStone/Boss3_Rage";
	public static string FROSTSTONE_ATTACK01 = "Audio/SFX/Enemy/FrostStone/Boss3_Attack01";
	public static string FROSTSTONE_ATTACK02 = "Audio/SFX/Enemy/FrostStone/Boss3_Attack02";
	/// <summary>
	/// FrostStone has two snowball start and end pairs. The first pair's files end in "snowball1",
	/// even though its field names carry no 1.
	/// </summary>
	public static string FROSTSTONE_SNOWBALL = "Audio/SFX/Enemy/FrostStone/Boss3_snowball1";
	public static string FROSTSTONE_SNOWBALL_END = "Audio/SFX/Enemy/FrostStone/Boss3_snowball1_end";
	public static string FROSTSTONE_SNOWBALL2 = "Audio/SFX/Enemy/FrostStone/Boss3_snowball2";
	public static string FROSTSTONE_SNOWBALL2_END = "Audio/SFX/Enemy/FrostStone/Boss3_snowball2_end";
	public static string FROSTSTONE_DASH = "Audio/SFX/Enemy/FrostStone/Boss3_dash";
	public static string FROSTSTONE_JUMP01 = "Audio/SFX/Enemy/FrostStone/Boss3_jump01";
	public static string FROSTSTONE_JUMP_ATTACK = "Audio/SFX/Enemy/FrostStone/Boss3_jumpattack";
	public static string FROSTSTONE_JUMP02 = "Audio/SFX/Enemy/FrostStone/Boss3_jump02";
	public static string FROSTSTONE_RANDOM = "Audio/SFX/Enemy/FrostStone/Boss3_Random";
	public static string FROSTSTONE_SPIKE = "Audio/SFX/Enemy/FrostStone/Boss3_spike";
	public static string FROSTSTONE_SPIKE_END =  "Audio/SFX/Enemy/FrostStone/Boss3_spikeend";
	public static string FROSTSTONE_ARMOR_UP =  "Audio/SFX/Enemy/FrostStone/Boss3_Armorup";
	public static string FROSTSTONE_ATTACKED =  "Audio/SFX/Enemy/FrostStone/Boss3_Attacked";
	public static string FROSTSTONE_DEAD =  "Audio/SFX/Enemy/FrostStone/Boss3_Dead";
	
	public static string CERBERLISK_RUN = "Audio/SFX/Enemy/Cerberlisk/Boss4_Run";
	public static string CERBERLISK_ATTACK01 = "Audio/SFX/Enemy/Cerberlisk/Boss4_Attack01";
	public static string CERBERLISK_ATTACK02 = "Audio/SFX/Enemy/Cerberlisk/Boss4_Attack02";
	/// <summary>
	/// The field name puts PRE last, but the file is named "Boss4_pre3hit".
	/// </summary>
	public static string CERBERLISK_3HIT_PRE = "Audio/SFX/Enemy/Cerberlisk/Boss4_pre3hit";
	public static string CERBERLISK_3HIT = "Audio/SFX/Enemy/Cerberlisk/Boss4_3hit";
	public static string CERBERLISK_3FIREBALL = "Audio/SFX/Enemy/Cerberlisk/Boss4_3fireball";
	public static string CERBERLISK_BIG_FIREBALL = "Audio/SFX/Enemy/Cerberlisk/Boss4_bigfireball";
	public static string CERBERLISK_BIG_FIREBALL_HIT = "Audio/SFX/Enemy/Cerberlisk/Boss4_bigfireballhit";
	public static string CERBERLISK_PUSH = "Audio/SFX/Enemy/Cerberlisk/Boss4_push";
	public static string CERBERLISK_PRE_FIRE = "Audio/SFX/Enemy/Cerberlisk/Boss4_prefire";
	public static string CERBERLISK_PRE_WIND = "Audio/SFX/Enemy/Cerberlisk/Boss4_prewind";
	public static string CERBERLISK_DASH02 = "Audio/SFX/Enemy/Cerberlisk/Boss4_dash02";
	public static string CERBERLISK_RAGE = "Audio/SFX/Enemy/Cerberlisk/Boss4_rage";
	public static string CERBERLISK_Cyclone = "Audio/SFX/Enemy/Cerberlisk/Boss4_cyclone";
	public static string CERBERLISK_ATTACKED = "Audio/SFX/Enemy/Cerberlisk/Boss4_Attacked";
	public static string CERBERLISK_DEAD = "Audio/SFX/Enemy/Cerberlisk/Boss4_Dead";
	
	public static string CRIMSONQUEEN_RUN = "Audio/SFX/Enemy/CrimsonQueen/Boss5_run";
	/// <summary>
	/// BEE_OPEN and BEE_CLOSE map to files numbered "bee01" and "bee03". Only the field names, not
	/// the numbers, say which sound is which.
	/// </summary>
	public static string CRIMSONQUEEN_BEE_OPEN = "Audio/SFX/Enemy/CrimsonQueen/Boss5_bee01";
	public static string CRIMSONQUEEN_BEE_CLOSE = "Audio/SFX/Enemy/CrimsonQueen/Boss5_bee03";
	public static string CRIMSONQUEEN_BOMB_DROP = "Audio/SFX/Enemy/CrimsonQueen/Boss5_bombdrop";
	public static string CRIMSONQUEEN_BOMB_LAND = "Audio/SFX/Enemy/CrimsonQueen/Boss5_bombland";
	public static string CRIMSONQUEEN_LASER02 = "Audio/SFX/Enemy/CrimsonQueen/Boss5_laser02";
	public static string CRIMSONQUEEN_LASER_BEE = "Audio/SFX/Enemy/CrimsonQueen/Boss5_laserbee";
	public static string CRIMSONQUEEN_ATTACK01 = "Audio/SFX/Enemy/CrimsonQueen/Boss5_Attack01";
	public static string CRIMSONQUEEN_ATTACK02 = "Audio/SFX/Enemy/CrimsonQueen/Boss5_Attack02";
	public static string CRIMSONQUEEN_RAGE = "Audio/SFX/Enemy/CrimsonQueen/Boss5_Rage";
	public static string CRIMSONQUEEN_ROCKET = "Audio/SFX/Enemy/CrimsonQueen/Boss5_rocket";
	public static string CRIMSONQUEEN_ATTACKED = "Audio/SFX/Enemy/CrimsonQueen/Boss5_Attacked";
	public static string CRIMSONQUEEN_DEAD = "Audio/SFX/Enemy/CrimsonQueen/Boss5_Dead";
	public static string CRIMSONQUEEN_DASH01 = "Audio/SFX/Enemy/CrimsonQueen/Boss5_dash01";
	public static string CRIMSONQUEEN_DASH02 = "Audio/SFX/Enemy/CrimsonQueen/Boss5_dash02";
	
	/// <summary>
	/// The Void entries live in "Audio/SFX/SwVoid", and several field names differ from their
	/// files. VOID1_EXPLODE and its END entry map to "Attack1" and "Attack2". VOID2_AUTOHEAL maps
	/// to "Heal_Normal" and VOID2_HEAL to "Heal_Big". VOID5_SCOUT maps to "Teleport".
	/// </summary>
	public static string VOID1_EXPLODE = "Audio/SFX/SwVoid/Void1_Attack1";
	public static string VOID1_EXPLODE_END = "Audio/SFX/SwVoid/Void1_Attack2";
	public static string VOID2_AUTOHEAL = "Audio/SFX/SwVoid/Void2_Heal_Normal";
	public static string VOID2_HEAL = "Audio/SFX/SwVoid/Void2_Heal_Big";
	public static string VOID3_ATTACK = "Audio/SFX/SwVoid/Void3_Attack_Long";
	public static string VOID4_INVISIBLE = "Audio/SFX/SwVoid/Void4_Invisible";
	public static string VOID5_SCOUT = "Audio/SFX/SwVoid/Void5_Teleport";
}
