/*
 * Drives the quick-play or full-registration choice that SwAccountUdidCheckRequest instantiates
 * when the device has no registered account. The request fills HasGuestAccount, UserId and
 * IsFromOption right after Instantiate. Unity runs Start later, so Start sees those values and
 * picks either the guest texts or the first-time texts. Either button ends by destroying this
 * panel.
 */
using UnityEngine;

public class QuickRegisterScript : MonoBehaviour 
{
	public GameObject QuickRegister;
	public GameObject DetailRegister;
	
	public UILabel QuickPlayTitle;
	public UILabel QuickPlayTips;
	public UILabel RegisterTitle;
	public UILabel RegisterTips;
	
	public bool HasGuestAccount = false;
	public int UserId;
	public bool IsFromOption;
	
	void Start () 
	{
		UIEventListener.Get(QuickRegister).onClick += this.OnButtonClick;	
		UIEventListener.Get(DetailRegister).onClick += this.OnButtonClick;	
		
		if(HasGuestAccount)
		{
			QuickPlayTitle.text = LocalizationManager.GetInstance().GetString("LOC_QUICKPLAY_02");
            // With UserId 42, the tips are formatted with "Guest42". This matches the nickname
            // SwVoidLoginRequest gives anonymous logins.
            QuickPlayTips.text = LocalizationManager.GetInstance().GetString("LOC_QUICKPLAY_TIPS_02", "Guest" + UserId.ToString());
			RegisterTitle.text = LocalizationManager.GetInstance().GetString("LOC_ACCOUNTPLAY_02");
			RegisterTips.text = LocalizationManager.GetInstance().GetString("LOC_ACCOUNTPLAY_TIPS_02");
			
			// From the options page, a guest goes straight to registration, so the panel removes
			// itself during its own Start.
			if(IsFromOption == true)
			{
				OnButtonClick(DetailRegister);
			}
		}
		else
		{
			QuickPlayTitle.text = LocalizationManager.GetInstance().GetString("LOC_QUICKPLAY_01");
			QuickPlayTips.text = LocalizationManager.GetInstance().GetString("LOC_QUICKPLAY_TIPS_01");
			RegisterTitle.text = LocalizationManager.GetInstance().GetString("LOC_ACCOUNTPLAY_01");
            RegisterTips.text = LocalizationManager.GetInstance().GetString("LOC_ACCOUNTPLAY_TIPS_01");
		}
	}
	
	private void OnButtonClick(GameObject go)
	{
		if(go == QuickRegister)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			// Clearing mTurnToRegister keeps OptionMainPageScript from routing to registration on
			// its next Start.
			LoginPageScript.mTurnToRegister = false;
			
			if(MainMenu2DScript.mInstance != null)
			{
				MainMenu2DScript.mInstance.GoMultiMenuForQuickRegist();
			}
			
			if(IsFromOption == true && OptionUIScript.mInstance != null)
			{
				OptionUIScript.mInstance.Exit();
			}
			
			GameObject.Destroy(this.gameObject);
			UIMsgBox.instance.CloseMessage();
		}
		else if(go == DetailRegister)
		{	
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			if(IsFromOption)
			{
				OptionMainPageScript.mInstance.OpenAccountPage();
			}
			else
			{
				if(MainMenu2DScript.mInstance != null)
				{
					// mTurnToAccount is read by OptionMainPageScript.Start, which opens the
					// account page and clears the flag.
					MainMenu2DScript.mInstance.OnButtonClick(MainMenu2DScript.mInstance.OptionButton);
					LoginPageScript.mTurnToRegister = false;
					LoginPageScript.mTurnToAccount = true;
				}
			}
			
			GameObject.Destroy(this.gameObject);
		}
	}
}
