/*
 * Offers a discounted weapon upgrade from one level to another, paid in mithril. Init fills in the
 * icon, levels, stat comparisons and prices. After that, Update re-colors the price every 0.15
 * seconds so it tracks the player's mithril. Buying spends the mithril, upgrades the weapon,
 * saves, opens a level-up window loaded from Resources, and closes the parent panel. Too little
 * mithril shows a message instead.
 */
using UnityEngine;

public class WeaponUpgradePlanScript : MonoBehaviour, UIMsgListener
{
    public GameObject BuyButton;
    public UISprite Bar;
    public UISprite SaleOffIcon;

    public UILabel NormalPrice;
    public UILabel Price;

    public UISprite ReduceLine;

    public UISprite WeaponIcon;

    public UILabel CurrentLevel;
    public UILabel GoalLevel;

    public PushCompareScript DamageCompare;
    public PushCompareScript FireRateCompare;
    public PushCompareScript SpeedCompare;

    protected WeaponUpgradePushScript mParent;

    private Weapon mTargetWeapon;
    private int mMithril;

    private int mOldLevel = 1;
    private int mNewLevel = 1;

    /// <summary>
    /// Stays false until Init runs, so Update never checks a price before one exists.
    /// </summary>
    private bool mInited = false;

    private float mCheckPriceTime = 0.15f;
    private float mLastCheckPriceTime = 0.0f;

    private void Awake()
    {
        UIEventListener.Get(BuyButton).onClick += OnButtonClick;

        mInited = false;
    }
    private void Update()
    {
        if (mInited && Time.time - mLastCheckPriceTime >= mCheckPriceTime)
        {
            mLastCheckPriceTime = Time.time;
            CheckPrice();
        }
    }

    public void Init(Weapon targetWeapon, int oldLevel, int newLevel, float priceOff, WeaponUpgradePushScript parent)
    {
        mInited = true;

        mParent = parent;

        mTargetWeapon = targetWeapon;
        if (mTargetWeapon != null)
        {
            WeaponIcon.spriteName = "weapons_" + mTargetWeapon.GunID.ToString();

            CurrentLevel.text = oldLevel.ToString();
            GoalLevel.text = newLevel.ToString();

            DamageCompare.InitForWeaponUpgradePush(mTargetWeapon, oldLevel, newLevel);
            FireRateCompare.InitForWeaponUpgradePush(mTargetWeapon, oldLevel, newLevel);
            SpeedCompare.InitForWeaponUpgradePush(mTargetWeapon, oldLevel, newLevel);

            int price = mTargetWeapon.GetUpgradePriceToLevel(oldLevel, newLevel);

            // Converts the normal price to mithril, applies the discount factor and rounds up. For
            // example, price 1050 at rate 100 with factor 0.5 gives 5.25, which becomes 6.
            mMithril = Mathf.CeilToInt((float)price / (float)Global.WEAPON_UPGRADE_PUSH_MITHRIL_EXCHANGE_RATE * priceOff);

            CheckPrice();

            NormalPrice.text = price.ToString();

            // ReduceLine takes the width of the normal-price label.
            ReduceLine.width = NormalPrice.width;

            // Exact float comparison against the three configured discount factors picks the sale
            // badge. Any other factor leaves the badge unchanged.
            if (priceOff == Global.WEAPON_UPGRADE_PUSH_OFF[0])
                SaleOffIcon.spriteName = "sale_5";
            else if (priceOff == Global.WEAPON_UPGRADE_PUSH_OFF[1])
                SaleOffIcon.spriteName = "sale_6";
            else if (priceOff == Global.WEAPON_UPGRADE_PUSH_OFF[2])
                SaleOffIcon.spriteName = "sale_7";

            mOldLevel = oldLevel;
            mNewLevel = newLevel;

            // Restarts the timer so the next Update check comes a full interval after the price
            // just set.
            mLastCheckPriceTime = Time.time;
        }
    }

    private void OnButtonClick(GameObject go)
    {
        if (go == BuyButton)
        {
            UserState userState = GameApp.GetInstance().GetUserState();
            // Compares against the discounted mithril cost computed in Init, not the normal price.
            if (userState.GetMithril() >= mMithril)
            {
                userState.BuyWithMithril(mMithril);

                for (int i = mOldLevel; i < mNewLevel; ++i)
                {
                    mTargetWeapon.UpgradeByPlan(mNewLevel);
                }

                GameApp.GetInstance().Save();

                GameObject obj = Resources.Load("UI/Menu/LevelUpWindow/Prefab/WeaponLevelUp") as GameObject;
                GameObject objInsDestroyAtConfirm = Object.Instantiate(obj) as GameObject;
                WeaponLevelUpWindow windowDestroyAtConfirm = objInsDestroyAtConfirm.GetComponent<WeaponLevelUpWindow>();
                windowDestroyAtConfirm.Init(mTargetWeapon, mOldLevel, mNewLevel);

                mParent.Close();
            }
            else
            {
                UIMsgBox.instance.ShowMithrilNotEnoughMessage(this);
            }
        }
    }

    /// <summary>
    /// Reacts only to messages with the MithrilBox id: it closes the message and opens the mithril
    /// purchase page on OK. Any other message is left open.
    /// </summary>
    public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
    {
        if (whichMsg.EventId == (int)UIMsg.UIMsgID.MithrilBox)
        {
            UIMsgBox.instance.CloseMessage();
            if (buttonId == UIMsg.UIMsgButton.OK)
            {
                IapScript.mInstance.OpenPage(IapScript.IapType.Mithril);
            }
        }
    }

    /// <summary>
    /// Shows the price with the not-enough color prefix when the player holds less mithril than the
    /// cost. Both color prefixes are closed by the [-] tag.
    /// </summary>
    private void CheckPrice()
    {
        UserState userState = GameApp.GetInstance().GetUserState();
        if (userState.GetMithril() < mMithril)
        {
            Price.text = UIConstant.CURRENCY_COLOR_NOT_ENOUGH_PREFIX + mMithril.ToString() + "[-]";
        }
        else
        {
            Price.text = UIConstant.CURRENCY_COLOR_MITHRIL_PREFIX + mMithril.ToString() + "[-]";
        }
    }
}
