/*
 * Holds app-wide static state and helpers: screen scaling against a 1559×720 design, aspect-based
 * tablet detection, fixed Android channel and platform values, scene switches, a Chinese numeral
 * lookup, file path prefixing and level category mapping. Scale factors and the device id are
 * computed on first use and cached in static fields, so later screen changes are not picked up.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ApplicationUtil{
	
	//资源改动
	public static bool needClearResources=false;

	//点击退出分类 
	public static QuitType quitType = QuitType.Main;
	public static SingleVideoType singleVideoType = SingleVideoType.Opening;
	public static int gifLastScene;
	public static string webviewUrl ;

	public static string GoBackForWeb;
	public static string linkType;
	/// <summary>
	/// A value of 0 marks it as not yet computed; the getters below fill it on their first call.
	/// </summary>
	private static float scaleFactor = 0;//屏幕缩放比
	private static float scaleFactorIPad = 0;
	private static float scaleFactorIPadNoAdjust = 0;
	private static string deviceIdentifier;
	public static bool AlreadyLevelListGuide = false;

	/// <summary>
	/// 最后一次访问小学学科序号
	/// </summary>
	public static int LastTimeVisitSchoolIndex = 0;

	/// <summary>
	/// The index equals the number, covering 0 to 20.
	/// </summary>
	static string[] arrChineseNum = new string[]{"零","一","二","三","四","五","六","七","八","九","十","十一","十二","十三","十四","十五","十六","十七","十八","十九","二十"};

	//退出时返回到具体哪一个项目。
	public static int quitForLevelId { get; set; }

	public static Vector2 GetDesignSize(){
		return new Vector2 (1559, 720);
	}

	public static int GetChannelId()
	{
		// Each channel and platform getter here returns the Android values whatever the running
		// platform.
		return AppConst.channel_id_Android;
	}

	public static string GetDevice()
	{
		return "mobile";
	}

	public static string GetChannelTags()
	{
		return AppConst.ChannelTag_Android;
	}

	public static int ServerTimespan{
		get{
			// Reads 0 when nothing has been stored.
			return PlayerPrefs.GetInt (UserDefaultKey.TimeSpan);
		}
	}

	public static string GetPlatform()
	{
		return "android";
	}

	//适配720p标准.
	public static float GetScaleFactor(){
		// The scale is height against the 720 design height, so 1080 pixels give 1.5; it is cached
		// after the first call.
		if (scaleFactor > 0) {
			return scaleFactor;
		}
		scaleFactor=(float)(Screen.height / 720.0);
		return scaleFactor;
	}
    /// <summary>
    /// 对iPad进行缩小处理
    /// </summary>
    /// <returns></returns>
	public static float GetScaleFactorIPad(){
		if (scaleFactorIPad > 0) {
			return scaleFactorIPad;
		}
		// Tablet-like screens get 80% of the normal factor: a 1536-pixel height gives 2.133 × 0.8
		// ≈ 1.707.
		if (IsIpad ()) {
			scaleFactorIPad = (float)(Screen.height / 720.0*0.8);
		} else {
			scaleFactorIPad = (float)(Screen.height / 720.0);
		}
		return scaleFactorIPad;
	}

	public static float GetScaleFactorIPadNoAdjust(){
		if (scaleFactorIPadNoAdjust > 0) {
			return scaleFactorIPadNoAdjust;
		}
		if (IsIpad ()) {
			scaleFactorIPadNoAdjust = (float)(Screen.height / 720.0 * 1);
		} else {
			scaleFactorIPadNoAdjust = (float)(Screen.height / 720.0);
		}
		return scaleFactorIPadNoAdjust;
	}

    public static float DesignWidth
    {
        //必须小于720p宽度1600
        get
        {
            return GetDesignSize().x;
        }
    }

    public static bool IsLargeScreen()
    {
        if (Screen.height >= 1080)
        {
            return true;
        }
        return false;
    }

	public static bool IsIpad()
	{
		// Divides the short side by the long side in either orientation; 2048×1536 gives 0.75 and
		// counts as a tablet, 1920×1080 gives 0.5625 and does not.
		float width=Screen.width;
		float height=Screen.height;
		float ratio=0;
		if (width > height) {
			ratio=height / width;
		} else {
			ratio=width / height;
		}
		if (ratio > 0.68)
		{
			return true;
		}
		return false;
	}

	public static bool IsIphoneX()
	{
        return false;
	}
    public static string GetPlaceholder()
    {
        return "Sprites/Common/placeholder";
    }
	public static string GetLevelPlaceholder(){
		return "Sprites/Common/levelplaceholder";
	}

	public static void GoMainScene(bool clearRes=false){
		GameManager.Instance.HideBtnBack();
		// The flag is set before the scene load, so it is already in place when the loading scene
		// starts.
		needClearResources=clearRes;
		SceneManager.LoadScene ("MainLoadingScene");
	}

	public static void GoVideoScene(){
		SceneManager.LoadScene ("VideoScene");
	}

	public static void GoCupScene(){
		SceneManager.LoadScene ("CupScene");
	}

    public static string GetDeviceUniqueIdentifier()
	{
		if (!string.IsNullOrEmpty(deviceIdentifier)) {
			return deviceIdentifier;
		}
        deviceIdentifier = SystemInfo.deviceUniqueIdentifier;
        return deviceIdentifier;
	}

    public static string GetChineseNum(int num){
		// Values of 21 and above return an empty string; a negative value throws from the array
		// index.
		if(num>=arrChineseNum.Length){
			return string.Empty;
		}
		return arrChineseNum[num];
	}

    public static string AddFileProtocol(string path)
    {
        string protocol = string.Empty;
        // Paths under the streaming assets folder are returned unchanged; any other path gets the
        // Android file prefix from AppConst.
        if (path.StartsWith(Application.streamingAssetsPath))
        {
            protocol = string.Empty;
        }
        else
        {
            protocol = AppConst.FileProtocolAndroid;
        }
        return (protocol + path);
    }

	//兑换专栏知识模块
	public static int GetCategory(int levelId){
		// Groups levels in fives: 1-5 give 1, 6-10 give 2, 11-15 give 3 and anything higher gives
		// 4; zero or negative ids also give 1.
		int category=1;
		if (levelId <= 5) {
			category = 1;
		}else if (levelId <= 10) {
			category = 2;
		}else if (levelId <= 15) {
			category = 3;
		}else{
			category = 4;
		}
		return category;
	}

	//已经提示过4G土流量
	public static int  AlreadyRemind4GDay{ get; set; }

    public enum QuitType{
		Main,
		ReadList,	//阅读
		WriteList,	//书写
		SpellList,	//拼读
		ExamList,	//测试
	}

	public enum SingleVideoType{
		Opening,//	开场 
		Write,	//	飞机 - 运笔玩法视频 
		Dictionary1,//	字典1 - 优先从9开始 
		Dictionary2,//	字典2 - 优先从0开始 
	}

	public static bool EnablePlayBgAudio(){
		// A stored value of 1 turns background audio off; an unset key reads as 0, so audio is on
		// by default.
		if (PlayerPrefs.GetInt (UserDefaultKey.BgAudioIndex ) == 1) {
			return false;
		}
		return true;
	}
}
