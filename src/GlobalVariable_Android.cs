/************************************************************************/
/* 						   GlobalVariable 								*/					
/************************************************************************/
using System.IO;
using System.Text;
using UnityEngine;

public class GlobalVariable_Android : MonoBehaviour 
{
    
    //===========================================================================
    //SDK相关参数
    //应用名称
    public static string StoreAppId = "AND_Xiaomi_tt";
    //以下参数在准备release版本的时候自动更改，每次正在版本都要更改
    //UmengAppKey
    public static string UmengAppKey = "YOUR_UMENG_APP_KEY";

    public static int showNoramlAdsCount;

    public static int showInterstitialAdsCount;

    public enum AppChannel
    {
        AppStore,
        Mall360,
        XiaoMi,
        Baidu,
        QQ,
        GooglePlay,
        Amazon,
        lenovo,
        uc,
        flyme,
        mm,
        xiaomistore
    }
    
    public enum AdsMobType
    {
        Admob,
        BaiduMob,
        GdtMob,
    }

    //应用版本号                --在必要的情况下更改此版本号,否则SDK默认的为1.0
    public static string appVersion = "2_5";
    
    //AppStore, Mall360, XiaoMi, Baidu, QQ, GooglePlay
    //渠道名称，关于游戏信息上传洗洗容易做分析           --在必要的情况下添加此参数 
    public static AppChannel appChannel = AppChannel.xiaomistore;

    //广告打开渠道
    public static AdsMobType adsMobType = AdsMobType.GdtMob;

   
    static public string LoadAppConfigData()
    {
         Debug.Log("LoadAppConfigData");

        string configDataStr = string.Empty;
        string fileName = "appConfigs.xml";
        string path = Path.Combine(Application.persistentDataPath, fileName);

        // Any read failure, such as a missing file, is swallowed and reported as an empty
        // string, so callers must treat empty as no config.
        try
        {
            configDataStr = File.ReadAllText(path, Encoding.UTF8);
        } 
        catch 
        {
            configDataStr = string.Empty;
        }

        return configDataStr;

    }

    
}
