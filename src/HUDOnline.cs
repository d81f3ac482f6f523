/*
 * Drives the in-match HUD for online versus games. Awake registers this object as
 * HUDBase.instance, hides every mode page, shows the one page that matches the current game mode,
 * and routes the score, rebirth and exit buttons to one click handler. The exit button opens a
 * confirm box whose answer comes back through OnMsgButtonClick, which calls Exit to leave the room
 * and return to the online menu. Each UI update hides the HUD while the bomb radar or the
 * rebirth-point radar is shown.
 */
using UnityEngine;

public class HUDOnline : HUDBase, UIMsgListener
{
    public GameObject TDMPage;
    public GameObject KOHPage;
    public GameObject DominationPage;
    public GameObject CTFPage;
    public GameObject FFAPage;
    public GameObject MutantPage;
	public GameObject ScorePage;
	public GameObject RebirthOnline;
    public GameObject ScoreButton;
    public GameObject ExitButton;

    public UIRadar BombRadar;
    public UIRadar ChoosePointRebirthRadar;

    private bool mIsScorePageOpen;


    void Awake()
    {
        // Set first so anything reaching HUDBase.instance from now on talks to this HUD.
        HUDBase.instance = this;
        CloseAll();
        mType = HUDType.None;

        // Every page starts hidden; a mode not handled by the switch below leaves all of them
        // hidden and mType at None.
        TDMPage.SetActive(false);
        KOHPage.SetActive(false);
        DominationPage.SetActive(false);
        CTFPage.SetActive(false);
        FFAPage.SetActive(false);
        MutantPage.SetActive(false);
        ScorePage.SetActive(false);
        RebirthOnline.SetActive(false);
		
        switch (GameApp.GetInstance().GetGameMode().ModePlay)
        {
            case Mode.VS_KOTH:
                mType = HUDType.VSKOHBattle;
                KOHPage.SetActive(true);
                break;
            case Mode.Domination:
                mType = HUDType.VSDominationBattle;
                DominationPage.SetActive(true);
                break;
            case Mode.VS_TDM:
                mType = HUDType.VSTDMBattle;
                TDMPage.SetActive(true);
                break;
            case Mode.VS_CTF_TDM:
                mType = HUDType.VSCTFBattle;
                CTFPage.SetActive(true);
                break;
            case Mode.VS_FFA:
                mType = HUDType.VSFFABattle;
                FFAPage.SetActive(true);
                break;
            case Mode.GIANT_BETRAYAL:
                mType = HUDType.VSMutant;
                MutantPage.SetActive(true);
                break;
        }

        mIsScorePageOpen = false;
        // All three buttons share OnClickButton, which tells them apart by comparing the clicked
        // GameObject.
        UIEventListener.Get(ScoreButton).onClick += OnClickButton;
		UIEventListener.Get(RebirthOnline).onClick += OnClickButton;
        UIEventListener.Get(ExitButton).onClick += OnClickButton;

        // hide the large HP Bar
        if (m_PlayerHpLabel != null)
            m_PlayerHpLabel.gameObject.SetActive(false);
    }

    protected override void OnInit(GameUIBundle bundle)
    {
        base.OnInit(bundle);
        Debug.Log("ManagerHUD bundle : " + bundle);
        if (bundle != null)
        {
            // The stored value is unboxed as int before the cast to HUDType, so it must be a boxed
            // int; a null bundle or a missing key loads nothing.
            object o = bundle.Get(BUNDLE_KEY_HUD_TYPE);
            if (o != null)
            {
                LoadHUD((HUDType)(int)o);
            }
        }
    }

	public void LoadHUD(HUDType type)
	{
		switch (type)
		{
		case HUDType.Battle:
			LoadSubUI(new BattleSubHUD());
			break;
		}
	}

	public void OpenScorePage(bool open)
	{
		// While open the button shows sprite score_d and while closed score_n, and
		// mIsScorePageOpen is kept in step so the next click on the button toggles correctly.
		if (open)
        {
            ScorePage.SetActive(true);
            ScoreButton.GetComponentInChildren<UISprite>().spriteName = "score_d";
        }
        else
        {
            ScorePage.SetActive(false);
            ScoreButton.GetComponentInChildren<UISprite>().spriteName = "score_n";
        }
        mIsScorePageOpen = open;
	}

    private void OnClickButton(GameObject go)
    {

        AudioManager.GetInstance().PlaySound(AudioName.MENU_BOTTON_OK);
        if (go == ScoreButton)
        {
            if (!mIsScorePageOpen)
            {
                OpenScorePage(true);
            }
            else
            {
                OpenScorePage(false);
            }
        }
        else if (go == RebirthOnline)
        {
            // The rebirth button hides itself right after sending one request, so it cannot be
            // clicked twice.
            GameApp.GetInstance().GetGameWorld().GetLocalPlayer().SendRebirthRequest();
            RebirthOnline.SetActive(false);
        }
        else if (go == ExitButton)
        {
            // 29 is the event id that OnMsgButtonClick matches to recognise the answer to this
            // box.
            UIMsgBox.instance.ShowMessage(this, LocalizationManager.GetInstance().GetString("LOC_PVP_EXIT_MIDDLE"), (byte)UIMsg.UIMsgBoxFlag.ConfirmAndCancelThenClose, 29);
        }
    }

    public void Exit()
    {
        // The leave-room request goes out first, then the lobby drops master status and sets the
        // room id to -1.
        LeaveRoomRequest request = new LeaveRoomRequest();
        GameApp.GetInstance().GetNetworkManager().SendRequest(request);
        Lobby.GetInstance().IsMasterPlayer = false;
        Lobby.GetInstance().SetCurrentRoomID(-1);
		//Player self exit
		if (GameApp.GetInstance().GetGameWorld() != null)
		{
			// Only when a game world exists is it flagged to exit, the local player quit, the
			// state set to GameOverUILose and the scores submitted.
			GameApp.GetInstance().GetGameWorld().Exit = true;
            GameApp.GetInstance().GetGameWorld().GetLocalPlayer().OnQuitOnline();
            GameApp.GetInstance().GetGameWorld().SetGameState(GameState.GameOverUILose);
			GameApp.GetInstance().GetGameWorld().SubmitBattleScores();
		}
        // The switch to the online menu phase happens whether or not a game world existed.
        GameApp.GetInstance().GetUIStateManager().FrGoToPhase(UIPhaseMachine.UIPhaseID.UI_PHASE_ONLINEMENUCONTROLER);
    }

    /// <summary>
    /// Same teardown as Exit except that no LeaveRoomRequest is sent.
    /// </summary>
    public void ForceExit()
    {
        Lobby.GetInstance().IsMasterPlayer = false;
        Lobby.GetInstance().SetCurrentRoomID(-1);
        if (GameApp.GetInstance().GetGameWorld() != null)
        {
            GameApp.GetInstance().GetGameWorld().Exit = true;
            GameApp.GetInstance().GetGameWorld().GetLocalPlayer().OnQuitOnline();
            GameApp.GetInstance().GetGameWorld().SetGameState(GameState.GameOverUILose);
            GameApp.GetInstance().GetGameWorld().SubmitBattleScores();
        }
        GameApp.GetInstance().GetUIStateManager().FrGoToPhase(UIPhaseMachine.UIPhaseID.UI_PHASE_ONLINEMENUCONTROLER);
    }

    protected override void OnUIUpdate()
    {
        base.OnUIUpdate();
        UpdatePlayerHP();
        // Hide runs on every update while either radar is active, so choosing a bomb target or a
        // rebirth point replaces the normal HUD.
        if (BombRadar.gameObject.activeSelf == true)
            Hide();
        if (ChoosePointRebirthRadar.gameObject.activeSelf == true)
            Hide();
    }

    public override void HideWhenWaitingRebirth()
    {
        base.HideWhenWaitingRebirth();
        BombRadar.gameObject.SetActive(false);
    }

	public void ActiveBombPage(float radius, AdvancedSkill.EMissleType type, short skillID = 0)
	{
        // Setup happens only while the radar is hidden; a second call while it is open keeps the
        // earlier radius, type and skill id.
        if (false == BombRadar.gameObject.activeSelf)
		{
            BombRadar.gameObject.SetActive(true);
            BombRadar.gameObject.GetComponent<UIRadar>().SetBombIconRadius(radius);
            BombRadar.gameObject.GetComponent<UIRadar>().BombType = type;
            BombRadar.gameObject.GetComponent<UIRadar>().SkillId = skillID;
        }
    }
	
	public void HideRebirthPage()
	{
        if (ChoosePointRebirthRadar.gameObject.activeSelf == true)
		{
			ChoosePointRebirthRadar.gameObject.SetActive(false);
		}
	}
	
	public void ActiveRebirthPage()
	{
        if (false == ChoosePointRebirthRadar.gameObject.activeSelf)
		{
			ChoosePointRebirthRadar.gameObject.SetActive(true);
		}
	}

    public void OnMsgButtonClick(UIMsg whichMsg, UIMsg.UIMsgButton buttonId)
    {
        // Answers to other message boxes are ignored; for the exit box only YES leaves, but any
        // button closes it.
        if (whichMsg.EventId == 29)
        {
            if (buttonId == UIMsg.UIMsgButton.UI_MSGBUTTON_YES)
            {
                Exit();
            }
            UIMsgBox.instance.CloseMessage();
        }
    }
}
