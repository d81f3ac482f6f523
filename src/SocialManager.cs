/*
 * Keeps one shared list of SocialPlayer entries, each bound to one Game Center, Facebook or
 * Twitter account, and fetches their profile photos into local PNG files. InitSocialManager must
 * run before SetLocalPlayer, because it creates LocalSocialPlayer from the saved user state and
 * adds it to the list. GetSocialPlayer finds or appends entries keyed by friend type plus social
 * id. LoadSocialData starts download coroutines for entries whose photo file is missing; the
 * player's UpdateFBHead or UpdateTTHead writes the PNG, SocialPlayer's photo properties read and
 * cache it as a texture, and UpdateHead pushes that texture into a UI element.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using Object = UnityEngine.Object;
using UnityEngine;
using System.IO;

public class SocialManager
{
    public const string TestAccount = "100000001";
    /// <summary>
    /// The instance GetInstance creates on its first call; GetInstance does not run
    /// InitSocialManager.
    /// </summary>
    static SocialManager me = null;
    /// <summary>
    /// 证明当前有登陆了game cenrter账号。
    /// 存在其他情况是，玩家会没有登陆gamecenter
    /// </summary>
    public bool bGameCenterAuthencated = false;
    /// <summary>
    /// 本地用户。
    /// 需要根据用户登陆时的账号，绑定到用户的。
    /// </summary>
    public SocialPlayer LocalSocialPlayer;
    /// <summary>
    /// 维护不同的玩家头像。
    /// </summary>
    public List<SocialPlayer> SocialPlayerList = new List<SocialPlayer>();
    
    public SocialManager()
    {

    }
    /// <summary>
    /// Copies the friend type and all three account ids from UserState, so the id GetSocialID
    /// returns is the one for the saved platform. Calling it again adds another local entry to the
    /// list and replaces LocalSocialPlayer.
    /// </summary>
    public void InitSocialManager() 
    {
        LocalSocialPlayer = new SocialPlayer();
        LocalSocialPlayer.friendType = GameApp.GetInstance().GetUserState().GetFriendType();
        // Ids are held as strings, the same form GetSocialPlayer compares against.
        LocalSocialPlayer.faAccountId = GameApp.GetInstance().GetUserState().GetFacebookId().ToString();
        LocalSocialPlayer.gcAccountId = GameApp.GetInstance().GetUserState().GetGameCenterId().ToString();
        LocalSocialPlayer.ttAccountId = GameApp.GetInstance().GetUserState().GetTwitterName();
        SocialPlayerList.Add(LocalSocialPlayer);
    }
    public static SocialManager GetInstance()
    {
        if (me == null)
        {
            me = new SocialManager();
        }
        return me;
    }

 
    /// <summary>
    /// 获取玩家
    /// 如果没有找到，那么将创建出一个玩家出来。
    /// 同时其socialID存在，还是等于0的情况
    /// 
    /// 
    /// </summary>
    public SocialPlayer GetSocialPlayer(FriendType type, long ID, string twitterName)
    {
        // 没有标识的用户，先不做处理。不存在这种情况才对。
        if (type == FriendType.Tellaren || type == FriendType.Invalid)
            return null;

        // Twitter entries are keyed by twitterName with ID ignored; other platforms are keyed by
        // ID's decimal text with twitterName ignored. Example: Facebook with ID 42 looks for an
        // entry whose faAccountId is "42"; if none exists, one is created, appended and returned,
        // so a second call with the same pair returns that same object.
        if (type == FriendType.Twitter)
        {
            //若已经存在了这个玩家，那么则直接返回
            foreach (var t in SocialPlayerList)
            {
                // GetSocialID reads the field for each entry's own friendType, so the type check
                // keeps equal ids on different platforms apart.
                if (t.friendType == type && t.GetSocialID() == twitterName)
                    return t;
            }
            
            //没有找到，那么久创建出一个玩家来。
            SocialPlayer ply = new SocialPlayer();
            // The one-argument SetSocialID picks its field from friendType, so friendType has to
            // be assigned first.
            ply.friendType = type;
            ply.SetSocialID(twitterName);
            
            SocialPlayerList.Add(ply);
            return ply;
        }
        else
        {
            //若已经存在了这个玩家，那么则直接返回
            foreach (var t in SocialPlayerList)
            {
                if (t.friendType == type && t.GetSocialID() == ID.ToString())
                {
                    return t;
                }
            }
            
            //没有找到，那么久创建出一个玩家来。
            SocialPlayer ply = new SocialPlayer();
            ply.friendType = type;
            ply.SetSocialID(ID.ToString());
            
            SocialPlayerList.Add(ply);
            return ply;
        }
    }

    /// <summary>
    /// 这个是用来绑定用户账号的。
    /// 即玩家的账号是gamecenter，那么这边也找出相应得账号并绑定上去。
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ID"></param>
    public void SetLocalPlayer(FriendType type, long ID)
    {
        //在初始化的时候，就已经设置了local player了。
        if (LocalSocialPlayer.friendType == FriendType.Invalid)
        {
            // The friend type is adopted only while the local entry is still Invalid. Afterwards a
            // call with another type writes that platform's id field but leaves friendType as it
            // was. Example: a Game Center local player given (Facebook, 7) gets faAccountId "7"
            // and a saved Facebook id of 7, yet GetSocialID still returns the Game Center id.
            LocalSocialPlayer.friendType = type;
            GameApp.GetInstance().GetUserState().SetFriendType(type);
        }
        
        LocalSocialPlayer.SetSocialID(type, ID.ToString());

        //保存到userstate，之后将用来获取用户头像。
        switch (type)
        {
            // This numeric overload saves only Game Center and Facebook ids to UserState; any
            // other type changes the in-memory id only.
            case FriendType.GameCenter:
                GameApp.GetInstance().GetUserState().SetGameCenterId(ID);
                break;
            case FriendType.Facebook:
                GameApp.GetInstance().GetUserState().SetFacebookId(ID);
                break;
        }
    }
    /// <summary>
    /// 这个是用来绑定用户账号的。
    /// 即玩家的账号是gamecenter，那么这边也找出相应得账号并绑定上去。
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ID"></param>
    public void SetLocalPlayer(FriendType type, string ID)
    {
        //在初始化的时候，就已经设置了local player了。
        if (LocalSocialPlayer.friendType == FriendType.Invalid)
        {
           // String overload, with the same rule for adopting the friend type; only a Twitter name
           // is saved to UserState.
           LocalSocialPlayer.friendType = type;
           GameApp.GetInstance().GetUserState().SetFriendType(type);
        }
        
        LocalSocialPlayer.SetSocialID(type, ID);

        //保存到userstate，之后将用来获取用户头像。
        switch (type)
        {
            case FriendType.Twitter:
                GameApp.GetInstance().GetUserState().SetTwitterName(ID);
                break;
        }
    }


 
    /// <summary>
    /// Game Center entries without a photo are only listed in a log message. Facebook and Twitter
    /// entries get a download started, and the else-if chain puts each entry in at most one group.
    /// </summary>
    public void LoadSocialData()
    {
        List<string> load = new List<string>();
        
        List<SocialPlayer> LoadFacebook = new List<SocialPlayer>();
        List<SocialPlayer> LoadTwitter = new List<SocialPlayer>();
        
        foreach (var t in SocialPlayerList)
        {
            // Each has*ProfilePhoto check is a File.Exists call, so an entry drops out once its
            // PNG is in the Documents folder.
            if (t.friendType == FriendType.GameCenter && !t.hasGameCenterProfilePhoto)
            {
                load.Add("G:" + t.GetSocialID());
            }
            else if (t.friendType == FriendType.Facebook && !t.hasFacebookProfilePhoto)
            {
                LoadFacebook.Add(t);
            }
                else if (t.friendType == FriendType.Twitter && !t.hasTwitterProfilePhoto)
                {
                    LoadTwitter.Add(t);
                }
        }

        if (load.Count > 0)
        {
            string name = string.Empty;
            foreach (var t in load)
            {
                name = name + t + "  ";
            }
            Debug.Log("..Load all image in SocialList: \n" + name);
        }

		
        string url;
        foreach (var t in LoadFacebook)
        {
            url = "http://graph.facebook.com/" + t.GetSocialID() + "/picture";

            //兼容其他的情况，即不是在Facebook里面，这块逻辑还是让安卓处理。
            if (AndroidConstant.isFacebook())
            {
                ApplicationPauseManager.mInstance.StartCoroutine(FacebookTools.instance.fetchImageAtUrl(url, t.UpdateFBHead));
            }
			
        }

        foreach (var t in LoadTwitter)
        {
            url = "http://twitter.com/api/users/profile_image/" + t.GetSocialID();
            
            //兼容其他的情况，即不是在Facebook里面，这块逻辑还是让安卓处理。
            if (AndroidConstant.isFacebook())
            {
                ApplicationPauseManager.mInstance.StartCoroutine(FacebookTools.instance.fetchImageAtUrl(url, t.UpdateTTHead));
            }
        }
    }

    /// <summary>
    /// 这个是玩家已经存在了，所以我们只是更新其头像、就行了。
    /// </summary>
    /// <param name="sp"></param>
    public void LoadSocialData(SocialPlayer sp)
    {
        // Does the same for one entry; null logs a warning and returns.
        if (sp == null)
        {
            Debug.LogWarning("LoadSocialData sp = null");
            return;
        }
        
        // A Game Center entry without a photo stops here and no download is started.
        if (sp.friendType == FriendType.GameCenter && !sp.hasGameCenterProfilePhoto)
        {
        }
        else if (sp.friendType == FriendType.Facebook && !sp.hasFacebookProfilePhoto)
        {
            string url = "http://graph.facebook.com/" + sp.GetSocialID() + "/picture";
            //兼容其他的情况，即不是在Facebook里面，这块逻辑还是让安卓处理。
            if (AndroidConstant.isFacebook())
            {
                ApplicationPauseManager.mInstance.StartCoroutine(FacebookTools.instance.fetchImageAtUrl(url, sp.UpdateFBHead));
            }
        }
        else if (sp.friendType == FriendType.Twitter && !sp.hasTwitterProfilePhoto)
        {
            string url = "http://twitter.com/api/users/profile_image/" + sp.GetSocialID();
            //兼容其他的情况，即不是在Facebook里面，这块逻辑还是让安卓处理。
            if (AndroidConstant.isFacebook())
            {
                ApplicationPauseManager.mInstance.StartCoroutine(FacebookTools.instance.fetchImageAtUrl(url, sp.UpdateTTHead));
            }
        }
    }

    /// <summary>
    /// Sets the portrait only when a photo file exists and its texture differs from the one shown,
    /// activating the portrait's object; otherwise the portrait is left as it is.
    /// </summary>
    public static void UpdateHead(SocialPlayer sp, UITexture HeadPortrait)
    {
        if (sp != null && sp.HasPhoto() && HeadPortrait != null && HeadPortrait.mainTexture != sp.GetPhoto())
        {
            HeadPortrait.gameObject.SetActive(true);
            HeadPortrait.mainTexture = sp.GetPhoto();
        }
    }


    static public void Log(string log)
    {
    }

    public void RefreshFacebook()
    {
        // long.Parse throws if FB.UserId is not a number. The id is bound as the local Facebook
        // account before the login page fetches the photo.
        long faceBookId = long.Parse(FB.UserId);
		Debug.Log ("facebook Id = " + faceBookId);
        GetInstance().SetLocalPlayer(FriendType.Facebook, faceBookId);
        LoginPageScript.mInstance.FetchFacebookPhoto();
    }

    public void RefreshTwitter()
    {
        
    }
    
    public static void completionHandler(string error, object result)
    {
    }

}


/// <summary>
/// One platform account. friendType decides which of the three id fields GetSocialID and
/// SetSocialID use, and which photo file HasPhoto and GetPhoto read.
/// </summary>
public class SocialPlayer
{
    /// <summary>
    ///  FriendType，玩家是属于哪个拓展平台。
    /// </summary>
    public FriendType friendType;

    public string playerId;

    public long playerIdNum;

    public int userId;

    /// <summary>
    /// 三种用户的头像，中的任意一个的ID
    /// </summary>
    public string faAccountId = string.Empty;
    public string gcAccountId = string.Empty;
    public string ttAccountId = string.Empty;

    public int HeadID { get; set; }

    public string alias;
    public string lv;
    public int schoolLv;
    public int prestigeLv;
    /// <summary>
    /// 对应数据库中游戏应用列表字段。玩家是否安装了该应用程序
    /// </summary>
    public bool installed = false;

    /// <summary>
    /// 对应数据库中的游戏应用列表字段。玩家最近是否访问该应用嗯
    /// </summary>
    public byte isAccessed = 0;

    public int VipLv = 0;

    public bool IsFriend = true;

    /// <summary>
    /// 三种账号，三种头像。
    /// 用于放置的策略是，将图片都下载到本地目录，并显示出来。
    /// 
    /// </summary>
    public bool hasFacebookProfilePhoto
    {
        get { return File.Exists(facebookProfilePhotoPath); }
    }
    /// <summary>
    /// Overwritten on every read of facebookProfilePhotoPath, so it only holds the last path built.
    /// </summary>
    private string _facebookProfilePhotoPath;
    /// <summary>
    /// Cache filled on the first successful read. A file written later by UpdateFBHead is not seen
    /// until this field is set back to null.
    /// </summary>
    public UnityEngine.Texture2D facebookTexture;
    public UnityEngine.Texture2D facebookProfilePhoto
    {
        get
        {
            // Returns null while the file is missing. A decode failure resets the cache and
            // returns null; an exception is logged and the field is returned as it then stands.
            if (!hasFacebookProfilePhoto)
            {
                return null;
            }
            if (facebookTexture == null)
            {
                try
                {
                    UnityEngine.Debug.Log("start read file..");
                    byte[] bdata = File.ReadAllBytes(facebookProfilePhotoPath);
                    UnityEngine.Debug.Log("bytes readed..");
                    // The 256×256 size is only a starting size, because Texture2D.LoadImage
                    // resizes the texture to the decoded image.
                    facebookTexture = new UnityEngine.Texture2D(256, 256, UnityEngine.TextureFormat.ARGB32, false);
                    UnityEngine.Debug.Log("new texture..");
                    bool isload = facebookTexture.LoadImage(bdata);
                    if (!isload)
                    {
                        facebookTexture = null;
                        return null;
                    }
                    UnityEngine.Debug.Log("texture loaded..");
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.Log("facebookProfilePhoto exception:" + ex.StackTrace);
                }
            }
            return facebookTexture;
        }
    }
    public string facebookProfilePhotoPath
    {
        get
        {
            // The file sits in persistentDataPath/Documents; faAccountId "42" gives F42.png. The G
            // and T prefixes used for the other platforms keep an id shared by two platforms in
            // separate files.
            _facebookProfilePhotoPath = Path.Combine(UnityEngine.Application.persistentDataPath + "/Documents", string.Format("F{0}.png", faAccountId));
            return _facebookProfilePhotoPath;
        }
    }
	
    public bool hasGameCenterProfilePhoto
    {
        get { return File.Exists(gamecenterProfilePhotoPath); }
    }
    private string _gamecenterProfilePhotoPath;
    public UnityEngine.Texture2D gamecenterTexture;
    /// <summary>
    /// Same read-and-cache steps as facebookProfilePhoto, on the G-prefixed file.
    /// </summary>
    public UnityEngine.Texture2D gameCenterProfilePhoto
    {
        get
        {
            if (!hasGameCenterProfilePhoto)
            {
                return null;
            }
            if (gamecenterTexture == null)
            {
                try
                {
                    UnityEngine.Debug.Log("start read file..");
                    byte[] bdata = File.ReadAllBytes(gamecenterProfilePhotoPath);
                    UnityEngine.Debug.Log("bytes readed..");
                    gamecenterTexture = new UnityEngine.Texture2D(256, 256, UnityEngine.TextureFormat.ARGB32, false);
                    UnityEngine.Debug.Log("new texture..");
                    bool isload = gamecenterTexture.LoadImage(bdata);
                    UnityEngine.Debug.Log("texture loaded..");
                    if (!isload)
                    {
                        UnityEngine.Debug.Log("load image failed. texture is null.");
                        gamecenterTexture = null;
                        return null;
                    }
                    UnityEngine.Debug.Log("social gc player load image succ.. " + gcAccountId);
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.Log("gameCenterProfilePhoto exception:" + ex.StackTrace);
                }
            }
            return gamecenterTexture;
        }
    }
    public string gamecenterProfilePhotoPath
    {
        get
        {
            _gamecenterProfilePhotoPath = Path.Combine(UnityEngine.Application.persistentDataPath + "/Documents", string.Format("G{0}.png", gcAccountId));
            return _gamecenterProfilePhotoPath;
        }
    }

    public bool hasTwitterProfilePhoto
    {
        get { return File.Exists(twitterProfilePhotoPath); }
    }
    private string _twitterProfilePhotoPath;
    public UnityEngine.Texture2D twitterTexture;
    /// <summary>
    /// Same read-and-cache steps, on the T-prefixed file named from ttAccountId.
    /// </summary>
    public UnityEngine.Texture2D twitterProfilePhoto
    {
        get
        {
            if (!hasTwitterProfilePhoto)
            {
                return null;
            }
            if (twitterTexture == null)
            {
                try
                {
                    UnityEngine.Debug.Log("start read file..");
                    byte[] bdata = File.ReadAllBytes(twitterProfilePhotoPath);
                    UnityEngine.Debug.Log("bytes readed..");
                    twitterTexture = new UnityEngine.Texture2D(256, 256, UnityEngine.TextureFormat.ARGB32, false);
                    UnityEngine.Debug.Log("new texture..");
                    bool isload = twitterTexture.LoadImage(bdata);
                    if (!isload)
                    {
                        twitterTexture = null;
                        return null;
                    }
                    UnityEngine.Debug.Log("texture loaded..");
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.Log("twitterProfilePhoto exception:" + ex.StackTrace);
                }
            }
            return twitterTexture;
        }
    }
    public string twitterProfilePhotoPath
    {
        get
        {
            _twitterProfilePhotoPath = Path.Combine(UnityEngine.Application.persistentDataPath + "/Documents", string.Format("T{0}.png", ttAccountId));
            return _twitterProfilePhotoPath;
        }
    }
		
    /// <summary>
    /// 返回这个玩家是否有头像
    /// </summary>
    /// <returns></returns>
    public bool HasPhoto()
    {
        // Invalid and Tellaren never report a photo; any type outside the three platforms logs an
        // error and returns false.
        if (friendType == FriendType.Invalid || friendType == FriendType.Tellaren)
            return false;
        if (friendType == FriendType.GameCenter)
            return hasGameCenterProfilePhoto;
        if (friendType == FriendType.Facebook)
            return hasFacebookProfilePhoto;
        if (friendType == FriendType.Twitter)
            return hasTwitterProfilePhoto;
        
        UnityEngine.Debug.Log(friendType);
        UnityEngine.Debug.LogError("friendType wrong.");
        return false;
    }

    /// <summary>
    /// 返回这个玩家的头像
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Texture2D GetPhoto()
    {
        // Can return null even when HasPhoto is true, if the file fails to decode.
        if (friendType == FriendType.Invalid|| friendType == FriendType.Tellaren)
            return null;
        if(friendType == FriendType.GameCenter)
            return gameCenterProfilePhoto;
        if(friendType == FriendType.Facebook)
            return facebookProfilePhoto;
        if(friendType == FriendType.Twitter)
            return twitterProfilePhoto;
        
        UnityEngine.Debug.LogError("friendType wrong.");
        return null;
    }

    public string GetSocialID()
    {
        // Invalid and Tellaren have no account, so they yield an empty id.
        if (friendType == FriendType.Invalid || friendType == FriendType.Tellaren)
            return string.Empty;
        if (friendType == FriendType.GameCenter)
            return gcAccountId;
        if (friendType == FriendType.Facebook)
            return faAccountId;
        if (friendType == FriendType.Twitter)
            return ttAccountId;
 
        UnityEngine.Debug.LogError("friendType wrong.");
        return string.Empty;
    }

    /// <summary>
    /// Picks the field from the player's friendType; Invalid and Tellaren are ignored.
    /// </summary>
    public void SetSocialID(string ID)
    {
        if(friendType == FriendType.Invalid || friendType == FriendType.Tellaren)return;

        // Only one field is written and the other two keep their values, so a later change of
        // friendType exposes whatever id was stored for that platform before.
        if (friendType == FriendType.GameCenter)
            gcAccountId = ID;
        else if (friendType == FriendType.Facebook)
            faAccountId = ID;
        else if (friendType == FriendType.Twitter)
            ttAccountId = ID;
        else
            UnityEngine.Debug.LogError("SetSocialID friendType wrong." + friendType);
    }
    
    /// <summary>
    /// The friendType parameter hides the field, so the target field follows the argument and the
    /// player's own friendType is neither read nor changed; SetLocalPlayer relies on this.
    /// </summary>
    public void SetSocialID(FriendType friendType, string ID)
    {
        if(friendType == FriendType.Invalid || friendType == FriendType.Tellaren)return;
        
        if (friendType == FriendType.GameCenter)
            gcAccountId = ID;
        else if (friendType == FriendType.Facebook)
            faAccountId = ID;
        else if (friendType == FriendType.Twitter)
            ttAccountId = ID;
        else
            UnityEngine.Debug.LogError("SetSocialID friendType wrong." + friendType);
    }

    /// <summary>
    /// 这个只是用来测试，给玩家一个randomId
    /// </summary>
    /// <param name="player"></param>
    static public void Fake(SocialPlayer player)
    {
        // Random.Range with int bounds excludes the upper one, so the id is "0" to "99".
        player.friendType = FriendType.GameCenter;
        player.SetSocialID(UnityEngine.Random.Range(0, 100).ToString());
    }

    /// <summary>
    /// Moves G{id}.png from persistentDataPath into Documents. The old target is deleted first
    /// because File.Move throws on an existing destination, and it is deleted even when there is no
    /// source file.
    /// </summary>
    public void UpdateGCHead()
    {
        string temPath = Path.Combine(Application.persistentDataPath, string.Format("G{0}.png", gcAccountId));
        string toPath = Path.Combine(Application.persistentDataPath + "/Documents", string.Format("G{0}.png", gcAccountId));
        if (File.Exists(toPath))
            File.Delete(toPath);
        if(File.Exists(temPath))
          File.Move(temPath, toPath);
    }
    
    /// <summary>
    /// Download callback: a null texture leaves the current file as it is; otherwise the texture is
    /// written as PNG to the path for the current faAccountId.
    /// </summary>
    public void UpdateFBHead(UnityEngine.Texture2D portrait)
    {
        if (portrait != null)
        {
            System.Byte[] bytes = portrait.EncodeToPNG();
            File.WriteAllBytes(facebookProfilePhotoPath, bytes);
        }
    }

    public void UpdateTTHead(UnityEngine.Texture2D portrait)
    {
        if (portrait != null)
        {
            System.Byte[] bytes = portrait.EncodeToPNG();
            File.WriteAllBytes(twitterProfilePhotoPath, bytes);
        }
    }
}
