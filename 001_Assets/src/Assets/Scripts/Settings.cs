/*
 * Holds game progress as a static sorted map of string keys to ints, mirrored into PlayerPrefs.
 * The first instance keeps itself across scenes, sets language-dependent links, builds the default
 * keys with Init and then overwrites them from PlayerPrefs with Load. Other scripts read and write
 * Settings.data directly and call Save to persist it. Delete wipes stored data but keeps the
 * cleared flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Settings : MonoBehaviour {
	
    [NonSerialized]
    public static GameObject instance;

    [NonSerialized]
    public static string appID = "escapeA01";
    /// <summary>
    /// These are instance fields, so only SetURL on a live instance can copy them into the static
    /// homeURL and pcURL.
    /// </summary>
    private string homeURL_ja = "http://games.example/i/";
	private string homeURL_en = "http://games.example/ien/";
    [NonSerialized]
    public static string homeURL;
    [NonSerialized]
    public static string beldaraURL = "http://beldara.example/";
    [NonSerialized]
    public static string appsURL;
	[NonSerialized]
	public static string appsURL_ja = "https://play.google.com/store/apps/developer?id=Example+Games";
	[NonSerialized]
	public static string appsURL_en = "https://play.google.com/store/apps/developer?id=Example+Games";
	[NonSerialized]
	public static string reviewURL = "market://details?id=example.games.ESCAPEA01";
	[NonSerialized]
    public static string wwlURL = "http://wwl.example/";
    [NonSerialized]
    public static string rankingURL = "http://www.escape-rank.example/getclearno.php";
    [NonSerialized]
    public static string twitterURL = "https://twitter.com/example_user";
	[NonSerialized]
	public static string facebookURL = "https://ja-jp.facebook.com/pages/ExampleGames/000000000000000";
    private string pcURL_ja = "http://games.example/index.html";
    private string pcURL_en = "http://games.example/index_en.html";
    [NonSerialized]
    public static string pcURL;

    /// <summary>
    /// Filled only by Init. Every key must exist before the indexer reads it, or the lookup throws.
    /// </summary>
    [NonSerialized]
    public static SortedDictionary<string, int> data;
    // ゲーム初プレイ初期値
    [NonSerialized]
    private static SortedDictionary<string, int> data_Default;

    /// <summary>
    /// Set to true by every Save and persisted under "isSaved".
    /// </summary>
    [NonSerialized]
    public static bool isSaved;
    [NonSerialized]
    public static int bombNum;
    [NonSerialized]
    public static bool isCleared;
		
	// Awake, 後で処理が必要なものは Singletonにて。
    public virtual void Awake () {
        if (instance == null) {
            instance = this.gameObject;
            DontDestroyOnLoad(this.gameObject);
            Debug.Log("Settings Awake.");

            SetURL();
            Init();
            Load();
        } else {
            Destroy(this.gameObject);
        }
    }
    
    /// <summary>
    /// Uses English links by default and replaces them only for a Japanese system language.
    /// </summary>
    public virtual void SetURL() {
        homeURL = homeURL_en;
        pcURL = pcURL_en;
        appsURL = appsURL_en;
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            homeURL = homeURL_ja;
            pcURL = pcURL_ja;
            appsURL = appsURL_ja;
        }
    }

    /// <summary>
    /// Rebuilds the map from scratch, so calling it again discards the current progress held in
    /// memory.
    /// </summary>
    public static void Init() {
        data = new SortedDictionary<string, int>();

        InitSub("isvBoard1", 1);
        InitSub("isvBoard2", 1);
        InitSub("isvBoard3", 1);
        InitSub("isvBoard4", 1);
        InitSub("isvEye1", 1);
        InitSub("issEye1", 0);
        InitSub("isvEye2", 1);
        InitSub("issEye2", 0);
        InitSub("isvGun", 1);
        InitSub("issGun", 0);
        InitSub("isvCard", 1);
        InitSub("issCard", 0);
        InitSub("isvMemo1", 1);
        InitSub("isvMemo2", 1);
        InitSub("isvBattery", 1);
        InitSub("issBattery", 0);
        InitSub("isvScrewDriver", 1);
        InitSub("isvBaar", 1);
        InitSub("isvLamp", 1);
        InitSub("issLamp", 0);
        InitSub("isOnLamp", 0);
		
        InitSub("isvKeyReizoU", 1);
        InitSub("ReizoU_isUnlocked", 0);
        InitSub("isvKeyReizoD", 1);
        InitSub("ReizoD_isUnlocked", 0);
		
        InitSub("isvKeyD1", 1);
        InitSub("D1_isUnlocked", 0);
        InitSub("isvKeyD2", 1);
        InitSub("D2_isUnlocked", 0);
        InitSub("isvKeyD3", 1);
        InitSub("D3_isUnlocked", 0);
        InitSub("isvKeyDoor", 1);
        InitSub("Door_isUnlocked", 0);
        InitSub("isvKeyLast", 1);
        InitSub("Last_isUnlocked", 0);

        // For example, this adds SmallSafe_Num0 to SmallSafe_Num3, all set to 0.
        InitSub("SmallSafe_Num", 0, 4);
        InitSub("SmallSafe_isCleared", 0);
		
        InitSub("ReizoU_Num", 0, 9);
        InitSub("ReizoU_isCleared", 0);
		
        InitSub("ReizoU2_Num", 0, 4);
        InitSub("ReizoU2_isCleared", 0);
		
        InitSub("ReizoD_Num", 0, 3);
        InitSub("ReizoD_isCleared", 0);
        InitSub("ReizoDHacchi_isOpened", 0);

        InitSub("Bin_Num", 0, 4);
        InitSub("Bin_isCleared", 0);
		
        InitSub("Board_Num", 0, 4);
        InitSub("Board_isCleared", 0);
		
		InitSub("Moai_isCleared", 0);
		
        InitSub("Can_Num", 0, 8);
        InitSub("Can_isCleared", 0);
		
        InitSub("Safe_Num", 0, 3);
        InitSub("Safe_isCleared", 0);
		
        InitSub("Woodbox1_Num", 0, 4);
        InitSub("Woodbox1_isCleared", 0);

        InitSub("Woodbox2_Num", 0, 3);
        InitSub("Woodbox2_isCleared", 0);
		
        InitSub("Maho_Num", 0, 3);
        InitSub("Maho_isCleared", 0);
		
		
        InitSub("Hacchi_Num", 0, 4);
        InitSub("Hacchi_isCleared", 0);
		
        // Gives isvScrew0 and isvScrew1, both set to 1.
        InitSub("isvScrew", 1, 2);
		InitSub("Screw_isAllDetached", 0);
		InitSub("Shassis_isDetached", 0);
		InitSub("CarSwitch_isPushed", 0);
		
		InitSub("Kiban_Num", 0, 3);
		InitSub("Kiban_isCleared", 0);
		
		InitSub("isvScrew2", 1, 2);
		InitSub("Screw2_isAllDetached", 0);
		InitSub("Kiban_isDetached", 0);
		// Two-argument form: a single key with no index suffix.
		InitSub("Wheel_Num", 0);
		
		InitSub("isvNail", 1, 4);
		InitSub("Nail_isAllDetached", 0);
		
		InitSub("PicPic_Num", 0, 4);
		InitSub("PicPic_isCleared", 0);
		
		InitSub("Gear_Num", 0);
		
        InitSub("Flag_Num", 0, 4);
        InitSub("Flag_isCleared", 0);
		
        InitSub("Switch_Num", 0);
        InitSub("TrainSwitch_isPushed", 0);
        InitSub("issBall", 0);
        InitSub("issHammer1", 0);
        InitSub("issHammer2", 0);
        InitSub("issPiece1", 0);
        InitSub("issPiece2", 0);
        InitSub("issPiece3", 0);
        InitSub("issSword", 0);
        InitSub("isvHole", 0);
        InitSub("issIronBall", 0);
        InitSub("isFire", 0);
        InitSub("isPushClockButton", 0);
        InitSub("Bomb_Num", 0, 4);
		
        // Assigns the same dictionary, not a copy, so the defaults read later are whatever data
        // holds at that time. Right after Init, those are the initial values.
        data_Default = data;
    }

	/// <summary>
	/// Add throws on a key that already exists, so each name may appear only once.
	/// </summary>
	public static void InitSub(string key, int v) {
		data.Add(key, v);
	}
	
	/// <summary>
	/// Adds the keys key0 to key(l-1). An l of zero or less adds none.
	/// </summary>
	public static void InitSub(string key, int v, int l) {
		for( int i = 0 ; i < l ; i ++ ) {
			data.Add( key + i, v );
		}
	}
	
    /// <summary>
    /// Reads each known key from PlayerPrefs, falling back to its value in data_Default. It then
    /// adds Bomb_isCleared as 0, since Init does not create that key.
    /// </summary>
    public static void Load () {
    	Debug.Log("Settings Load.");
        isSaved = GetBool ("isSaved", false);
        isCleared = GetBool ("isCleared", false);
        bombNum = PlayerPrefs.GetInt("bombNum", 0);
		
		// The keys are copied first because setting values while enumerating data.Keys would
		// invalidate the enumerator.
		string[] keys = GetKeys();
		foreach (string key in keys) {
			data[key] = PlayerPrefs.GetInt(key, data_Default[key]);
		}
        // ケアする必要のないデータはここで初期化
        data["Bomb_isCleared"] = 0;
    }

    /// <summary>
    /// Returns the keys in the dictionary's sorted order.
    /// </summary>
    public static string[] GetKeys() {
        int cnt = 0;
        var keys = new string[data.Count];
        foreach(var key in data.Keys) {
			keys[cnt] = key;
			cnt ++;
        }
        return keys;
    }
    
    /// <summary>
    /// Writes the flags, bombNum and every key to PlayerPrefs, then has ItemManager save its own
    /// data.
    /// </summary>
    public static void Save() {
    	Debug.Log("Settings Save.");
        isSaved = true;
        SetBool ("isSaved", isSaved);
        SetBool ("isCleared", isCleared);
        PlayerPrefs.SetInt("bombNum", bombNum);
		
		string[] keys = GetKeys();
		
		foreach (string key in keys) {
            // Bomb_isCleared is never stored, so Load always starts it at 0.
            if (key != "Bomb_isCleared")
			    PlayerPrefs.SetInt(key, data[key]);
		}

        ItemManager.SaveData();
    }
    
    /// <summary>
    /// PlayerPrefs.DeleteAll removes every stored key, including isCleared. Its value is therefore
    /// kept in bClear and written back afterwards.
    /// </summary>
    public static void Delete () {
        Debug.Log("Settings Del.");

        bool bClear = isCleared;
		PlayerPrefs.DeleteAll();
		// Init recreates data without Bomb_isCleared, which is added again below.
		Init();

        SetBool ("isCleared", bClear);
        data["Bomb_isCleared"] = 0;
    }
    /// <summary>
    /// Uses the same 1/0 mapping as PlayerPrefsEX: only 1 reads as true.
    /// </summary>
    public static bool GetBool (string nm, bool defaultValue) { return ToBoolean (PlayerPrefs.GetInt (nm, ToInt (defaultValue))); }
    public static void SetBool (string nm, bool v) { PlayerPrefs.SetInt (nm, ToInt (v)); }
    public static int ToInt (bool v) { return (v ? 1 : 0); }
    public static bool ToBoolean (int v) { return (v == 1 ? true : false); }
}
