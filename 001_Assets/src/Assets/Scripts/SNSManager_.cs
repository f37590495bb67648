/*
 * Keeps one persistent instance that picks Japanese or English share texts by system language, and
 * builds share links for Twitter, Facebook and LINE. Awake runs Init only for the first instance,
 * filling the public static fields that the share methods read; later copies destroy themselves.
 * Each Call* method builds a URL-escaped message from GetIntroduceString or GetResultString and
 * opens it with Application.OpenURL.
 */
using UnityEngine;

public class SNSManager_ : MonoBehaviour {
    [System.NonSerialized]
    public static GameObject instance;

    [System.NonSerialized]
    public static string appName;
    [System.NonSerialized]
    public static string appURL;
    [System.NonSerialized]
    public static string twitterUser;
    [System.NonSerialized]
    public static string hashTag;

    [System.NonSerialized]
    private static string appName_ja = "脱出ゲーム SECRETCODE3";
    [System.NonSerialized]
    private static string appName_en = "Room Escape SECRETCODE3";
    [System.NonSerialized]
    private static string appURL_ja = "http://games.example/i/";
    [System.NonSerialized]
    private static string appURL_en = "http://games.example/ien";
    [System.NonSerialized]
    private static string twitterUser_ja = "example_user";
    [System.NonSerialized]
    private static string twitterUser_en = "example_user";

    [System.NonSerialized]
    private static string hashTag_ja = "#SECRETCODE";
    [System.NonSerialized]
    private static string hashTag_en = "#SECRETCODE";

    // Awake, 後で処理が必要なものは Singletonにて。
    public virtual void Awake () {
        // The first instance survives scene loads. Duplicates created by reloading a scene destroy
        // themselves, so Init runs once.
        if (instance == null) {
            instance = this.gameObject;
            DontDestroyOnLoad(this.gameObject);

            Init();
        } else {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// English values are set first and overwritten only when the system language is Japanese, so
    /// every other language gets English.
    /// </summary>
    public static void Init ()
    {
        appName = appName_en;
        appURL = appURL_en;
        twitterUser = twitterUser_en;
        hashTag = hashTag_en;
        
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            appName = appName_ja;
            appURL = appURL_ja;
            twitterUser = twitterUser_ja;
            hashTag = hashTag_ja;
        }
    }

    void OnIntroduceClick() { CallTwitterTitle(); }
    void OnShareClick(int no) { CallTwitter(no); }

    /// <summary>
    /// The title variants share the introduction text. The numbered variants share a result text
    /// that includes the clear number.
    /// </summary>
    public static void CallTwitterTitle() { CallTwitterSub( GetIntroduceString() ); }
    public static void CallFacebookTitle() { CallFacebookSub( GetIntroduceString() ); }
    public static void CallLineTitle() { CallLineSub( GetIntroduceString() ); }
    public static void CallTwitter(int no) { CallTwitterSub( GetResultString(no) ); }
    public static void CallFacebook(int no) { CallFacebookSub( GetResultString(no) ); }
    public static void CallLine(int no) { CallLineSub( GetResultString(no) ); }
    /// <summary>
    /// The app link is escaped on each call so it can sit inside another URL's query.
    /// </summary>
    public static string GetLinkURL() { return WWW.EscapeURL(appURL); }
    public static void CallTwitterSub( string str ) {
        Application.OpenURL("http://twitter.com/intent/tweet?text=" + str + "&url=" + GetLinkURL() + "&via=" + twitterUser);
    }
    public static void CallFacebookSub( string str ) {
        Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=" + GetLinkURL() );
    }
    public static void CallLineSub( string str ) {
        Application.OpenURL("http://line.naver.jp/R/msg/text/?" + str + "%20" + GetLinkURL() );
    }
    public static string GetIntroduceString() {
        string str = string.Empty;
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            str = "アプリ【" + appName + "】" + "で遊びませんか？" + " " + hashTag;
        } else {
            str = " APP [" + appName_en + "] " + " Enjoy play together!!" + " " + hashTag;
        }
        // Escaping here lets the text be concatenated straight into a query string.
        return WWW.EscapeURL(str);
    }
    /// <summary>
    /// -1 means no number and gives an empty string. For example, 3 gives " No.3" in English or
    /// "3番目に" in Japanese.
    /// </summary>
    public static string GetNoString(int no) {
        string str = string.Empty;
        if (no != -1) {
            if (Application.systemLanguage == SystemLanguage.Japanese) {
                str = no + "番目に";
            } else {
                str = " No." + no;
            }
        }
        return str;
    }
    /// <summary>
    /// The number text sits mid-sentence in Japanese but after the sentence in English.
    /// </summary>
    public static string GetResultString(int no) {
        string str = string.Empty;
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            str = "アプリ【" + appName + "】" + "　謎の部屋から" + GetNoString(no) + "無事脱出しました！" + " " + hashTag;
        } else {
            str =
                " APP [" + appName_en + "] "
                    + " I escaped from the locked room." + GetNoString(no) + " " + hashTag;
        }
        return WWW.EscapeURL(str);
    }
}
