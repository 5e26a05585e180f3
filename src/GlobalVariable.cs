/************************************************************************/
/* 						   GlobalVariable 								*/					
/************************************************************************/
using System;
using UnityEngine;

/// <summary>
/// Every member is static, so the values are not tied to the MonoBehaviour instance: they are
/// shared by all scripts and survive scene loads for the life of the process. The sound toggle and
/// the language switch are the methods here that hand their result to GameManager for saving; the
/// other fields reset to these initializers on each launch.
/// </summary>
public class GlobalVariable : MonoBehaviour 
{
    /// <summary>
    /// The ordinals run BEGIN = 0, PLAYING = 1, PAUSE = 2, END = 3. The static gameState below
    /// starts at PLAYING rather than at the default BEGIN.
    /// </summary>
    public enum GameState
    {
        BEGIN,
        PLAYING,
        PAUSE,
        END
    }
    
    /// <summary>
    /// This enum and InterstitialAdsType list the same four names but are separate types, so a
    /// value of one cannot be assigned to the other without an explicit cast. Both static selectors
    /// below default to the last member, ordinal 3.
    /// </summary>
    public enum NormalAdsMobType
    {
        Admob,
        BaiduMob,
        GdtMob,
        MiMob
    }
    
    public enum InterstitialAdsType
    {
        Admob,
        BaiduMob,
        GdtMob,
        MiMob
    }

    /// <summary>
    /// GetOSLanguageSuffix maps the two Chinese members to different suffixes and maps English to
    /// the same suffix as TraditionalChinese. SwitchLanguage and GetUserSavedLanguage only ever
    /// assign the two Chinese members.
    /// </summary>
    public enum OSLanguage
    {
        SimplifiedChinese,
        TraditionalChinese,
        English
    }

   public enum ProjectName
    {
        Transportion,
        Helicopter
    }

    public static bool buttonIsLock;

    public static int hillType;

    /// <summary>
    /// As a static int with no initializer, this starts at 0, and nothing in this class changes it.
    /// </summary>
    public static int showNoramlAdsCount;

    public static int showInterstitialAdsCount;
    //是否应用内购买
    public static bool is_IAP = true;
    
    public static NormalAdsMobType normalAdsMobType = NormalAdsMobType.MiMob;

    public static InterstitialAdsType interstitialAdsType = InterstitialAdsType.MiMob;

    /// <summary>
    /// This stays English until CheckUserOSLanguage, SwitchLanguage or GetUserSavedLanguage assigns
    /// it. Until then GetOSLanguageSuffix returns "-tc".
    /// </summary>
    public static OSLanguage osLanguage = OSLanguage.English;

    /// <summary>
    /// There is no initializer, so this holds the enum default, the first member Transportion (0),
    /// until some caller sets it.
    /// </summary>
    public static ProjectName projectName;
    //游戏状态
    public static GameState gameState = GameState.PLAYING;
    //是否为Phone
    public static bool isPhone = true;

    /// <summary>
    /// The flag is kept as an int, so only the value 1 counts as on. CanSoundAction turns it into a
    /// bool, and any other number, such as 2 or -1, reads as off.
    /// </summary>
    public static int canSound = 1; //允许背景音乐播放  0 : off 1 : on

    public static int canSpeaker = 1;  //允许机器朗声播放 0 : off 1 : on

    /// <summary>
    /// The level code is the group times 100 plus the step within the group. LevelInitSettingData
    /// recognizes 101–104, 201–204, 301–304, 401–404, 501–504, 601–604, 701–709, 801–811 and
    /// 901–910. Changing this field alone changes nothing else; the scene and asset fields only
    /// follow it once LevelInitSettingData runs.
    /// </summary>
    public static int level = 101;

    //老虎车中的小孩
    public static int FH_Boy_Id = 2;

    public static int right_pos = 0;

    /// <summary>
    /// These three initial values are the same ones LevelInitSettingData writes for level 101.
    /// LevelAssetPath and LevelFontAssetPath therefore already point at the first level's assets
    /// before that method has ever been called.
    /// </summary>
    public static string currentConfigDataName = "Transports/A-1";
    public static string tk2dSpriteCollectionName = "GameA1SpriteCollection";
    public static string tk2dFontDataName = "GameA1Fontdata";//aotolook 字体资源名称
    
    /// <summary>
    /// The navigation targets and the sound folder start empty. A caller that reads them before
    /// LevelInitSettingData runs gets empty strings even though level is 101.
    /// </summary>
    public static string goToNextSceneName = string.Empty;
    public static string goToPrevSceneName = string.Empty;
    public static string soundPath = string.Empty;

    public static string ourAdsInterstitialUrl = string.Empty;

    public static string ourAdsInterstitialAppId = string.Empty;

    public static bool isOurAdsGetLocal = true;

    //是否需要家长控制
    public static bool needParentsGate = true;

    public static string AppleAppId = "YOUR_APPLE_APP_ID";
    public static string IAP_ID1 = "baobaozhiyefullversion";
    public static string IAP_ProductId1 = "OccupationsCNFullVersion";

    public static string GetOSLanguageSuffix()
    {
        // This starting value is overwritten on every branch below, so the result depends only on
        // osLanguage. For example, SimplifiedChinese gives "-sc", while TraditionalChinese and
        // English both give "-tc".
        string suffix = "-sc";
        if (osLanguage == OSLanguage.SimplifiedChinese)
        {
            suffix = "-sc";
        }
        else if (osLanguage == OSLanguage.TraditionalChinese)
        {
            suffix = "-tc";
        }
        else
        {
            suffix = "-tc";
        }
        
        return suffix;
    }

    // 开关背景音乐
    public static void SettingSoundOnOffToSaveDisk()
    {
        // The current value is first read back from GameManager, so the toggle starts from
        // whatever GameManager reports, not from the static field.
        canSound = GameManager.Instance().GetSoundOnOff();
        // Only a reported 1 becomes 0. Any other reported value, including 0 or an unexpected 5,
        // becomes 1.
        if(canSound == 1)
        {
            canSound = 0;
        }
        else
        {
            canSound = 1;
        }
        // The save runs after canSound already holds the flipped value. Moving this call above the
        // flip would run it while the field still holds the value read from GameManager.
        GameManager.Instance().SaveSoundOnOff();
    }
    
    // 点击设置按钮，开关背景音乐声音
    public static bool CanSoundAction()
    {
        // This returns true only for exactly 1, matching the 0/1 convention on the field.
        if(canSound == 1)
        {
            return true;
        }
        return false;
    }
    
    
    public static bool CanSpeakerAction()
    {
        // This applies the same exact-1 rule to canSpeaker. Nothing in this class changes
        // canSpeaker after its initializer, so it reads true unless another script writes 0 or
        // another value.
        if(canSpeaker == 1)
        {
            return true;
        }
        return false;
    }
    


    //检查当前操作系统的语言版本
    public static void CheckUserOSLanguage()
    {
		// With localLanguage fixed to "sc", the first branch is the one taken, so osLanguage
		// becomes SimplifiedChinese. In the other branches, "tc" and any other string both map to
		// TraditionalChinese.
		string localLanguage = "sc";
		if(localLanguage == "sc")
		{
			osLanguage = OSLanguage.SimplifiedChinese;
		}
		else if(localLanguage == "tc")
		{
			osLanguage = OSLanguage.TraditionalChinese;
		}
		else
		{
			osLanguage = OSLanguage.TraditionalChinese;	
		}
    }

    //获取当前操作系统的语言版本
    public static string GetDeviceOSLanguage()
    {
        return string.Empty;
    }
    
    //切换简体中文或繁体中文
    public static void SwitchLanguage()
    {
        // Only SimplifiedChinese moves to TraditionalChinese. Both TraditionalChinese and English
        // go to SimplifiedChinese, so a first switch from the English default lands on
        // SimplifiedChinese.
        if (osLanguage == OSLanguage.SimplifiedChinese)
        {
            osLanguage = OSLanguage.TraditionalChinese;
        }
        else
        {
            osLanguage = OSLanguage.SimplifiedChinese;
        }
        // The save is called after osLanguage has been changed, so it runs with the new language
        // already in place.
        GameManager.Instance().SaveOsLanguage();
    }


    public static void GetUserSavedLanguage()
    {
        string tempLocalLanguage = GameManager.Instance().GetUserSaveOsLanguage();
        // The C# string == is an exact, case-sensitive comparison. A null, empty or differently
        // cased saved value, such as "simplifiedchinese", falls through to TraditionalChinese.
        if(tempLocalLanguage == "SimplifiedChinese")
        {
            osLanguage = OSLanguage.SimplifiedChinese;

        }
        else
        {
            osLanguage = OSLanguage.TraditionalChinese;
        }
    }


    public static string LevelAssetPath()
    {
        // The result is built from the current tk2dSpriteCollectionName. For example, after level
        // 203 is initialized this gives
        // "Transports/tk2dSpriteCollectionData/GameB3SpriteCollection". For levels 601 and up the
        // name is empty, so only the folder prefix is returned.
        return "Transports/tk2dSpriteCollectionData/" + tk2dSpriteCollectionName;
    }

    public static string LevelFontAssetPath()
    {
        // This follows the same pattern with the font data folder. For example, levels 201–203
        // give "Transports/tk2dFontData/GameB1Fontdata".
        return "Transports/tk2dFontData/" + tk2dFontDataName;
    }

    // 初始化当前关卡所需要的设置数据
    public static void LevelInitSettingData()
    {
        // The chain sets all six fields from level in one place. A level that matches no branch,
        // such as 105 or 0, leaves every field exactly as the previous call or the initializers
        // set it. Callers should set level first and then call this before reading the scene
        // names, soundPath or the asset paths.
        if (level == 101)
        {
            // In each transport group (1xx–5xx), step n loads config "Transports/X-n" and sprite
            // collection "GameXnSpriteCollection", where X is the letter for the group. Steps in a
            // group share one sound folder, and next/prev link the neighbouring steps.
            currentConfigDataName = "Transports/A-1";
            tk2dSpriteCollectionName = "GameA1SpriteCollection";
            tk2dFontDataName = "GameA1Fontdata";
            goToNextSceneName = "GameTransport-A2"; 
            goToPrevSceneName = "GameTransport-A-Page";   
            soundPath = "Sounds/FireTruck/";

        }else if(level == 102)
        {
            currentConfigDataName = "Transports/A-2";
            tk2dSpriteCollectionName = "GameA2SpriteCollection";
            tk2dFontDataName = "GameA1Fontdata";
            goToNextSceneName = "GameTransport-A3"; 
            goToPrevSceneName = "GameTransport-A1";  
            soundPath = "Sounds/FireTruck/";

        }
        else if (level == 103)
        {
            currentConfigDataName = "Transports/A-3";
            tk2dSpriteCollectionName = "GameA3SpriteCollection";
            tk2dFontDataName = "GameA1Fontdata";
            goToNextSceneName = "GameTransport-A4"; 
            goToPrevSceneName = "GameTransport-A2";    
            soundPath = "Sounds/FireTruck/";

      }else if(level == 104)
        {
            // The last step of group A sends next back to "GameTransport-A-Page", the same scene
            // that step 101 uses as prev. The 101–104 chain is therefore entered from, and returns
            // to, that page.
            currentConfigDataName = "Transports/A-4";
            tk2dSpriteCollectionName = "GameA4SpriteCollection";
            tk2dFontDataName = "GameA1Fontdata";
            goToNextSceneName = "GameTransport-A-Page";    
            goToPrevSceneName = "GameTransport-A3";   
            soundPath = "Sounds/FireTruck/";

        }else if(level == 201)
        {
            // Groups B, C and E begin with prev "Home" and end with next "Home". Groups A and D
            // start from, and return to, their own page scenes instead.
            currentConfigDataName = "Transports/B-1";
            tk2dSpriteCollectionName = "GameB1SpriteCollection";
            tk2dFontDataName = "GameB1Fontdata";
            goToNextSceneName = "GameTransport-B2"; 
            goToPrevSceneName = "Home";  
            soundPath = "Sounds/PoliceCar/";

        }else if(level == 202)
        {
            currentConfigDataName = "Transports/B-2";
            tk2dSpriteCollectionName = "GameB2SpriteCollection";
            tk2dFontDataName = "GameB1Fontdata";
            goToNextSceneName = "GameTransport-B3"; 
            goToPrevSceneName = "GameTransport-B1"; 
            soundPath = "Sounds/PoliceCar/";

        }
        else if (level == 203)
        {
            currentConfigDataName = "Transports/B-3";
            tk2dSpriteCollectionName = "GameB3SpriteCollection";
            tk2dFontDataName = "GameB1Fontdata";
            goToNextSceneName = "GameTransport-B4"; 
            goToPrevSceneName = "GameTransport-B2";
            soundPath = "Sounds/PoliceCar/";

        }
        else if (level == 204)
        {
            currentConfigDataName = "Transports/B-4";
            tk2dSpriteCollectionName = "GameB4SpriteCollection";
            tk2dFontDataName = "GameA1Fontdata";
            goToNextSceneName = "Home"; 
            goToPrevSceneName = "GameTransport-B3";
            soundPath = "Sounds/PoliceCar/";

        }else if(level == 301)
        {
            currentConfigDataName = "Transports/C-1";
            tk2dSpriteCollectionName = "GameC1SpriteCollection";
            tk2dFontDataName = "GameC1Fontdata";
            goToNextSceneName = "GameTransport-C2"; 
            goToPrevSceneName = "Home";  
            soundPath = "Sounds/RaceCar/";

        }else if(level == 302)
        {
            currentConfigDataName = "Transports/C-2";
            tk2dSpriteCollectionName = "GameC2SpriteCollection";
            tk2dFontDataName = "GameC1Fontdata";
            goToNextSceneName = "GameTransport-C3";  
            goToPrevSceneName = "GameTransport-C1";
            soundPath = "Sounds/RaceCar/";

        }
        else if (level == 303)
        {
            currentConfigDataName = "Transports/C-3";
            tk2dSpriteCollectionName = "GameC3SpriteCollection";
            tk2dFontDataName = "GameC1Fontdata";
            goToNextSceneName = "GameTransport-C4"; 
            goToPrevSceneName = "GameTransport-C2";
            soundPath = "Sounds/RaceCar/";

        }
        else if (level == 304)
        {
            currentConfigDataName = "Transports/C-4";
            tk2dSpriteCollectionName = "GameC4SpriteCollection";
            tk2dFontDataName = "GameC1Fontdata";
            goToNextSceneName = "Home"; 
            goToPrevSceneName = "GameTransport-C3";
            soundPath = "Sounds/RaceCar/";

        }else if(level == 401)
        {
            // Group D is entered from "GameTransport-D-Page", and its last step, 404, returns
            // there.
            currentConfigDataName = "Transports/D-1";
            tk2dSpriteCollectionName = "GameD1SpriteCollection";
            tk2dFontDataName = "GameD1Fontdata";
            goToNextSceneName = "GameTransport-D2"; 
            goToPrevSceneName = "GameTransport-D-Page";
            soundPath = "Sounds/Construction/";

        }else if(level == 402)
        {
            currentConfigDataName = "Transports/D-2";
            tk2dSpriteCollectionName = "GameD2SpriteCollection";
            tk2dFontDataName = "GameD1Fontdata";
            goToNextSceneName = "GameTransport-D3"; 
            goToPrevSceneName = "GameTransport-D1";  
            soundPath = "Sounds/Construction/";

        }
        else if (level == 403)
        {
            currentConfigDataName = "Transports/D-3";
            tk2dSpriteCollectionName = "GameD3SpriteCollection";
            tk2dFontDataName = "GameD1Fontdata";
            goToNextSceneName = "GameTransport-D4"; 
            goToPrevSceneName = "GameTransport-D2"; 
            soundPath = "Sounds/Construction/";

        }
        else if (level == 404)
        {
            currentConfigDataName = "Transports/D-4";
            tk2dSpriteCollectionName = "GameD4SpriteCollection";
            tk2dFontDataName = "GameD1Fontdata";
            goToNextSceneName = "GameTransport-D-Page"; 
            goToPrevSceneName = "GameTransport-D3";  
            soundPath = "Sounds/Construction/";

        }else if(level == 501)
        {
            currentConfigDataName = "Transports/E-1";
            tk2dSpriteCollectionName = "GameE1SpriteCollection";
            tk2dFontDataName = "GameE1Fontdata";
            goToNextSceneName = "GameTransport-E2";  
            goToPrevSceneName = "Home"; 
            soundPath = "Sounds/AirPlane/";

        }else if(level == 502)
        {
            currentConfigDataName = "Transports/E-2";
            tk2dSpriteCollectionName = "GameE2SpriteCollection";
            tk2dFontDataName = "GameE1Fontdata";
            goToNextSceneName = "GameTransport-E3"; 
            goToPrevSceneName = "GameTransport-E1";
            soundPath = "Sounds/AirPlane/";

        }
        else if (level == 503)
        {
            currentConfigDataName = "Transports/E-3";
            tk2dSpriteCollectionName = "GameE3SpriteCollection";
            tk2dFontDataName = "GameE1Fontdata";
            goToNextSceneName = "GameTransport-E4";
            goToPrevSceneName = "GameTransport-E2";
            soundPath = "Sounds/AirPlane/";

        }
        else if (level == 504)
        {
            currentConfigDataName = "Transports/E-4";
            tk2dSpriteCollectionName = "GameE4SpriteCollection";
            tk2dFontDataName = "GameE1Fontdata";
            goToNextSceneName = "Home";   //状态还原  直接到主页
            goToPrevSceneName = "GameTransport-E3";
            soundPath = "Sounds/AirPlane/";

        }else if(level == 601)  //电梯交通工具
        {
            // Levels 601–604 clear all three asset names, so LevelAssetPath and LevelFontAssetPath
            // return bare folder prefixes for them. They keep the group D sound folder and chain
            // through scenes D5 to D8, entered from and returning to "GameTransport-D-Page".
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "GameTransport-D6";  
            goToPrevSceneName = "GameTransport-D-Page"; 
            soundPath = "Sounds/Construction/";
            
        }else if(level == 602)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "GameTransport-D7"; 
            goToPrevSceneName = "GameTransport-D5";  
            soundPath = "Sounds/Construction/";
            
        }
        else if (level == 603)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "GameTransport-D8"; 
            goToPrevSceneName = "GameTransport-D6";
            soundPath = "Sounds/Construction/";
        }
        else if (level == 604)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "GameTransport-D-Page"; 
            goToPrevSceneName = "GameTransport-D7";
            soundPath = "Sounds/Construction/";
            
        }else if(level == 701)
        {
            // Levels 701–709 form one chain from "GameTransport-A-Page" through the FH_ scenes
            // back to that page. For example, 705 sets prev "FH_B2" and next "FH_B4". Their
            // soundPath and asset names are all empty.
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_A2"; 
            goToPrevSceneName = "GameTransport-A-Page"; 
            soundPath = string.Empty;

        }else if(level == 702)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_B1";  
            goToPrevSceneName = "FH_A1"; 
            soundPath = string.Empty;

        }
        else if (level == 703)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_B2"; 
            goToPrevSceneName = "FH_A2";   
            soundPath = string.Empty;


        }
        else if (level == 704)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_B3"; 
            goToPrevSceneName = "FH_B1";   
            soundPath = string.Empty;

        }else if(level == 705)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_B4";  
            goToPrevSceneName = "FH_B2"; 
            soundPath = string.Empty;

        }else if(level == 706)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_C1"; 
            goToPrevSceneName = "FH_B3";  
            soundPath = string.Empty;

        }
        else if (level == 707)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_C2"; 
            goToPrevSceneName = "FH_B4";   
            soundPath = string.Empty;

        }else if(level == 708)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "FH_C3";  
            goToPrevSceneName = "FH_C1";  
            soundPath = string.Empty;

        }
        else if (level == 709)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToNextSceneName = "GameTransport-A-Page"; 
            goToPrevSceneName = "FH_C2";   
            soundPath = string.Empty;

        }
        else if(level == 801)  //地下建筑物
        {
            // The 8xx levels form three sub-chains, 801–804, 805–807 and 808–811. Each starts with
            // prev "GameTransport-D-Page" and ends with next "GameTransport-D-Page", so that page
            // works as the hub between them. These branches assign prev before next, which has no
            // effect on the result.
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "GameTransport-D-Page"; //上一关 要首先点击返回到关卡主题页
            goToNextSceneName = "CT_A2"; 
            soundPath = string.Empty;
            
        }else if(level == 802)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_A1";  
            goToNextSceneName = "CT_A3"; 
            soundPath = string.Empty;

        }
        else if (level == 803)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_A2"; 
            goToNextSceneName = "CT_A4";   
            soundPath = string.Empty;

        }
        else if (level == 804)  //A最后一关跳转到BCD集合选择
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_A3"; 
            goToNextSceneName = "GameTransport-D-Page";   
            soundPath = string.Empty;

        }
        else if(level == 805)  //B
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "GameTransport-D-Page"; 
            goToNextSceneName = "CT_B2"; 
            soundPath = string.Empty;

        }else if(level == 806)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_B1";  
            goToNextSceneName = "CT_B3"; 
            soundPath = string.Empty;

        }
        else if (level == 807)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_B2";  
            goToNextSceneName = "GameTransport-D-Page"; 
            soundPath = string.Empty;

        }
        else if (level == 808)   //C
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "GameTransport-D-Page";  
            goToNextSceneName = "CT_C2"; 
            soundPath = string.Empty;

        }
        else if(level == 809)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_C1";  
            goToNextSceneName = "CT_C3"; 
            soundPath = string.Empty;

        }
        else if (level == 810)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_C2"; 
            goToNextSceneName = "CT_C4";  
            soundPath = string.Empty;

        }
        else if (level == 811)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "CT_C3"; 
            goToNextSceneName = "GameTransport-D-Page";  
            soundPath = string.Empty;

        }
        else if(level == 901) //桥梁隧道关卡
        {
            // The 9xx levels use "BD_Map" as their hub instead. The sub-chains 901–903, 904–905,
            // 906–908 and 909–910 each begin with prev "BD_Map" and end with next "BD_Map". For
            // example, 904 goes from "BD_Map" to "BD_B2", and 905 returns to "BD_Map".
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_Map"; //上一关 要首先点击返回到关卡主题页
            goToNextSceneName = "BD_A2"; 
            soundPath = string.Empty;
            
        }else if(level == 902)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_A1";  
            goToNextSceneName = "BD_A3"; 
            soundPath = string.Empty;

        }
        else if (level == 903)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_A2"; 
            goToNextSceneName = "BD_Map";   
            soundPath = string.Empty;

        }
        else if (level == 904)  
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_Map"; 
            goToNextSceneName = "BD_B2";   
            soundPath = string.Empty;

        }
        else if(level == 905)  //B
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_B1"; 
            goToNextSceneName = "BD_Map"; 
            soundPath = string.Empty;

        }else if(level == 906)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_Map";  
            goToNextSceneName = "BD_C2"; 
            soundPath = string.Empty;

        }
        else if (level == 907)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_C1";  
            goToNextSceneName = "BD_C3"; 
            soundPath = string.Empty;

        }
        else if (level == 908)   //C
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_C2";  
            goToNextSceneName = "BD_Map"; 
            soundPath = string.Empty;

        }
        else if(level == 909)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_Map";  
            goToNextSceneName = "BD_D2"; 
            soundPath = string.Empty;

        }
        else if (level == 910)
        {
            currentConfigDataName = string.Empty;
            tk2dSpriteCollectionName = string.Empty;
            tk2dFontDataName = string.Empty;
            goToPrevSceneName = "BD_D1"; 
            goToNextSceneName = "BD_Map";  
            soundPath = string.Empty;

        }
    }

    //随机获取好评声音路径
    public static string GetGoodSoundPath()
    {
        // The integer overload of Random.Range can return 1 through 9, so one of nine clip paths
        // comes back, from "Sounds/Common/good1" to "Sounds/Common/good9". The number is appended
        // with no padding.
        int i = UnityEngine.Random.Range(1, 10);    //前包后不包
        return "Sounds/Common/good"+ i;
    }

    //随机获取稳住声音路径
    public static string GetGoodClothingSoundPath()
    {
        // This uses the same exclusive upper bound, so the result is one of
        // "Sounds/Common/clothing1" through "Sounds/Common/clothing5".
        int i = UnityEngine.Random.Range(1, 6);    //前包后不包
        return "Sounds/Common/clothing"+ i;
    }


    public static string GetParentsZoneWebLink()
    {
        string parents_appUrlIOS = string.Empty;
        if (parents_appUrlIOS == string.Empty || parents_appUrlIOS == null)
        {
            parents_appUrlIOS = "http://parents-zone.example/";
        }
       
        
        return parents_appUrlIOS;
    }
    
    public static bool GetOpenWeChatFlag()
    {
        string canOpenWechat = string.Empty;
        if (canOpenWechat == "1")
        {
            return true;
        }
        return false;
    }

    public static bool CanOpenShareContent()
    {
        string shareContent = string.Empty;
        if (shareContent == "1")
        {
            return true;
        }
        return false;
    }
}
