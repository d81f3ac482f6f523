/*
 * Runs the options menu's main page: each option button is wired to OnButtonClick, which activates
 * a sub-page, records it in CurrentPage, shows the back button and hides this page, while the back
 * button undoes that. mIsMainMenu, set through SetEnable, decides whether the video, account,
 * contact and language entries open a page or show an unavailable message. Static flags on
 * LoginPageScript, read in Start, can send the menu straight to the account page. As a
 * UIMsgListener it receives message-box presses, including the ones raised by
 * SwAccountUdidCheckRequest, and turns them into account-page navigation or a store link.
 */
using UnityEngine;

public class OptionMainPageScript : MonoBehaviour,UIMsgListener 
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null until this page has started;
	/// QuickRegisterScript and SwAccountUdidCheckRequest reach the page through it.
	/// </summary>
	public static OptionMainPageScript mInstance;
	
	public GameObject ControlBtn;
	public GameObject AudioBtn;
	public GameObject VideoBtn;
	public GameObject AccountBtn;
	public GameObject CreditsBtn;
	public GameObject ContactBtn;
	public GameObject LanguageBtn;
    public GameObject TutorialBtn;
	
	public GameObject AccountPage;
	public GameObject ControlPage;
	public GameObject AudioPage;
	public GameObject VideoPage;
	public GameObject CreditsPage;
	public GameObject ContactPage;
	public GameObject LanguagePage;
	
	public GameObject BackBtn;
    public GameObject QualitySettingBtn;
	
	public TweenPosition StaffRollTween;
	
	/// <summary>
	/// The sub-page the back button hides; it is set only by OnButtonClick, OpenAccountPage and
	/// SetCurrentPage.
	/// </summary>
	private GameObject CurrentPage;
	
	/// <summary>
	/// False until SetEnable(true) is called; while false, the video, account, contact and language
	/// buttons show the unavailable message instead of a page.
	/// </summary>
	private bool mIsMainMenu;
	
	public GameObject CheatBtn;
	public GameObject EnableIap;
	
	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		
		BackBtn.SetActive(false);
		
		UIEventListener.Get(ControlBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(AudioBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(VideoBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(AccountBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(CreditsBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(ContactBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(BackBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(CheatBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(LanguageBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(TutorialBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(QualitySettingBtn).onClick += this.OnButtonClick;
		UIEventListener.Get(EnableIap).onClick += this.OnButtonClick;
		
		// Only the first matching flag is handled. mTurnToRegister goes through the account button
		// branch, so it opens nothing unless mIsMainMenu is already true. Only mTurnToAccount is
		// cleared here; the other two flags stay set.
		if(LoginPageScript.mTurnToLogin == true)
		{
			ChangeToAccountPage();
		}
		else if(LoginPageScript.mTurnToRegister == true)
		{
			OnButtonClick(AccountBtn);
		}
		else if(LoginPageScript.mTurnToAccount == true)
		{
			OpenAccountPage();
			LoginPageScript.mTurnToAccount = false;
		}
		
		// Start reads mIsMainMenu once, so SetEnable(true) has to run before Start for these four
		// labels to keep their colour; nothing in this class restores the colour later.
		if(mIsMainMenu == false)
		{
			VideoBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color32(100, 100, 100, 255);
			AccountBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color32(100, 100, 100, 255);
			ContactBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color32(100, 100, 100, 255);
			LanguageBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color32(100, 100, 100, 255);
		}
	}
	
	void OnDestroy()
	{
		mInstance = null;
	}
	
	public void SetCurrentPage(GameObject page)
	{
		CurrentPage = page;
	}
	
	/// <summary>
	/// Unlike ChangeToAccountPage, this records the account page in CurrentPage so the back button
	/// can close it; the back button stays hidden while mTurnToRegister is set.
	/// </summary>
	public void OpenAccountPage()
	{
		if(LoginPageScript.mTurnToRegister == false)
		{
			BackBtn.SetActive(true);
		}
		AccountPage.SetActive(true);
		CurrentPage = AccountPage;
		
		this.gameObject.SetActive(false);
	}
	
	private void OnButtonClick(GameObject go)
	{
		if(go == ControlBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			ControlPage.SetActive(true);
			CurrentPage = ControlPage;
			BackBtn.SetActive(true);
			
			this.gameObject.SetActive(false);
		}
		else if(go == AudioBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			AudioPage.SetActive(true);
			CurrentPage = AudioPage;
			BackBtn.SetActive(true);
			
			this.gameObject.SetActive(false);
		}
		else if(go == VideoBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			if(mIsMainMenu == true)
			{
				VideoPage.SetActive(true);
				CurrentPage = VideoPage;
				BackBtn.SetActive(true);
				
				this.gameObject.SetActive(false);
			}
			else
			{
				ShowUnableMsg();
			}
		}
		else if(go == AccountBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			if(mIsMainMenu == true)
			{
				if(GameApp.GetInstance().GetUserState().GetOnlineRegisted() == true)
				{
					OpenAccountPage();
				}
				else if(GameApp.GetInstance().IsConnectedToInternet() == true)
				{
					// The reply is handled in SwAccountUdidCheckRequest.ProcessLogic; because
					// isFromOption is true, its messages name this page as listener, so their
					// button presses come back to OnMsgButtonClick.
					SwAccountUdidCheckRequest accountUdidCheckRequest = new SwAccountUdidCheckRequest(true);
					GameApp.GetInstance().GetWWWManager().SendRequest(accountUdidCheckRequest);
					
            		// The waiting box is skipped if a message is already showing or the tutorial
            		// overlay instance exists, so an open box or the tutorial is left as it is.
            		if(!UIMsgBox.instance.IsMessageShow() && GameObject.Find("TutorialUI(Clone)") == null)
					{
                    	UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), UIMsg.UIMsgType.WAITING);
					}   
				}
				else
				{
					UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_6"));
				}
			}
			else
			{
				ShowUnableMsg();
			}
		}
		else if(go == CreditsBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			// Resetting before PlayForward makes the staff roll start from its first frame each
			// time the page opens.
			StaffRollTween.Reset();
			StaffRollTween.PlayForward();
			CreditsPage.SetActive(true);
			CurrentPage = CreditsPage;
			BackBtn.SetActive(true);
			
			this.gameObject.SetActive(false);
		}
		else if(go == ContactBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			if(mIsMainMenu == true)
			{
				ContactPage.SetActive(true);
				CurrentPage = ContactPage;
				BackBtn.SetActive(true);
				
				this.gameObject.SetActive(false);
			}
			else
			{
				ShowUnableMsg();
			}
		}
        else if (go == QualitySettingBtn)
        {
            // Flips between levels 0 and 1: level 0 becomes 1, and level 1 becomes 0.
            int level = QualitySettings.GetQualityLevel();
            QualitySettings.SetQualityLevel(1 - level);
        }
		else if(go == BackBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_CANCEL);
			// Relies on CurrentPage holding the page that was opened last.
			CurrentPage.SetActive(false);
			BackBtn.SetActive(false);
			
			this.gameObject.SetActive(true);
		}
		else if(go == CheatBtn)
		{
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			// Unlocks all levels, weapons and equips, marks the tutorial as skipped and saves at
			// once, without changing page.
			GameApp.GetInstance().GetUserState().UnlockAllLevel_Weapons_Equips();
			GameApp.GetInstance().GetUserState().SetSkipTutorial(true);
			GameApp.GetInstance().Save();
		}
		else if(go == LanguageBtn)
		{
			// Unlike the other buttons, the click sound plays only when the page actually opens.
			if(mIsMainMenu == true)
			{
				AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
				LanguagePage.SetActive(true);
				CurrentPage = LanguagePage;
				BackBtn.SetActive(true);
				
				this.gameObject.SetActive(false);
			}
			else
			{
				ShowUnableMsg();
			}
		}
        else if (go == TutorialBtn)
        {
            // TutorialManager.Trigger shows the tutorial only the first time; once FREE_WATCH is
            // stored as watched, later clicks only play the sound.
            AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
            // trigger free play mode
            TutorialManager.GetInstance().Trigger(TutorialTriggerType.FREE_WATCH);
        }
		else if(go == EnableIap)
		{
			// Flips the global flag on each click; nothing in this method saves it.
			Global.ENABLE_IAP = !Global.ENABLE_IAP;
		}
	}
	
	/// <summary>
	/// Shows the account page but leaves BackBtn hidden and CurrentPage unchanged, unlike
	/// OpenAccountPage.
	/// </summary>
	private void 	ChangeToAccountPage()
	{
		AccountPage.SetActive(true);
		
		this.gameObject.SetActive(false);
	}
	
	private void ShowUnableMsg()
	{
		UIMsgBox.instance.ShowOptionUnabledMessage(this);
	}
	
	public void SetEnable(bool isMain)
	{
		mIsMainMenu = isMain;
	}
	
    /// <summary>
    /// Handles presses on message boxes that name this page as listener; the event id given when
    /// the box was shown picks the branch.
    /// </summary>
    public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
	{
        if (whichMsg.EventId == (int)UIMsgEventID.EID_ACHIEVEMENT_GOTO_OPTION)
        {
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			UIMsgBox.instance.CloseMessage();
			
        	// Setting mTurnToLogin makes a later Start of this page open the account page again.
        	if (buttonId == UIMsg.UIMsgButton.Cancel)
        	{
				LoginPageScript.mTurnToLogin = true;
				ChangeToAccountPage();
        	}
        	else if (buttonId == UIMsg.UIMsgButton.OK)
        	{
				// The page switch happens before the login request is sent. The waiting box is
				// skipped under the same conditions as in the account button branch.
				if(GameApp.GetInstance().IsConnectedToInternet() == true)
				{
					ChangeToAccountPage();								
					SwAccountLoginRequest request = new SwAccountLoginRequest(true);
					GameApp.GetInstance().GetWWWManager().SendRequest(request);
					
                	if(!UIMsgBox.instance.IsMessageShow() && GameObject.Find("TutorialUI(Clone)") == null)
					{
                    	UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_MESSEGE_11"), UIMsg.UIMsgType.WAITING);
					}
				}
				else
				{
					UIMsgBox.instance.ShowConfirmMessage(LocalizationManager.GetInstance().GetString("LOC_MESSEGE_6"));
				}
        	}
        }
        else if (whichMsg.EventId == (int)MsgBoxType.DOWNLOAD_APP)
        {
			// Only OK is handled here: any other button leaves the box open, because this branch
			// neither closes it nor plays a sound.
			if(buttonId == UIMsg.UIMsgButton.OK)	// YES, show store
			{
				UIMsgBox.instance.CloseMessage();
				if(GameApp.GetInstance().GetUserState().GetOnlineRegisted())
				{
					GameApp.GetInstance().GetUserState().Achievement.CheckAchievement_Register();
				}
				// ShowAppUrl gets 0 for the Google Play build and 1 for Kindle; for any other
				// version the box is only closed.
				switch(AndroidConstant.version)
				{
					// goto google play store
				case AndroidConstant.Version.GooglePlay:
					AndroidPluginScript.ShowAppUrl(0);
					break;
					// goto amazon
				case AndroidConstant.Version.Kindle:
					AndroidPluginScript.ShowAppUrl(1);
					break;
				}
			}
        }
        else
        {
			AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
			UIMsgBox.instance.CloseMessage();
        }
	}
}
