/*
 * Drives the ending screen. On start it shows a white cover, hides the ending panel and loading
 * indicator, and asks the ranking server for this player's finisher number. ShowGUI swaps the
 * cover for the panel and fills in the number text only once a number has arrived. The buttons
 * play a sound and then open a link, pass the number to an object named SNSManager, or load the
 * title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class edManager : MonoBehaviour {

	[SerializeField]
	GameObject guiEd;
	[SerializeField]
	GameObject guiWhite;
	[SerializeField]
	Text txtNo;

	WWW www;
	int no;

	[SerializeField]
	GameObject nowloading;

	void OnDisable()
	{
		www.Dispose();
	}

	void Start () {
		guiWhite.SetActive (true);
		guiEd.SetActive (false);
		nowloading.SetActive (false);

		// -1 means no number yet. ShowGUI leaves the text untouched while it stays -1, as it does
		// after a network error or a reply that does not parse as an integer.
		no = -1;
		StartCoroutine( GetNo () );
	}

	void Update()
	{
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer ) {
			if (Input.GetKeyUp (KeyCode.Escape) && gameObject.activeInHierarchy) {
				OnBackToTitleClick();
			} 
		}
	}

	public IEnumerator GetNo()
	{
		string url = Settings.rankingURL;

		WWWForm f = new WWWForm();
		f.AddField("app", Settings.appID);
		f.AddField("process", "out_num");
		f.AddField("update", "1");

		www = new WWW(url,f);
		yield return www;

		//エラーチェック
		if( !string.IsNullOrEmpty( www.error ) ){
			Debug.Log("get no. error.");
		} else if (int.TryParse (www.text, out int n)) {
			no = n;
			Debug.Log("get no. success.");
		}
	}

	public void ShowGUI()
	{
		guiEd.SetActive (true);
		guiWhite.SetActive (false);

		if (no == -1)
			return;

		string str = string.Empty;
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			str = "あなたは" + no + "番目の脱出成功者です";
		} else {
			str = "You are No." + no + ".";
		}
		txtNo.text = str;
	}

	public void OnMoreAppClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.appsURL);
	}

	public void OnReviewClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.reviewURL);
	}

	public void OnShareClick()
	{
		SoundManager.PlaySound ("Button");
		// no may still be -1 here if the request failed or has not finished.
		GameObject.Find ("SNSManager").SendMessage ("OnShareClick", no);
	}

	public void OnLineClick()
	{
		SoundManager.PlaySound ("Button");
	}

	public void OnTwitterClick()
	{
		SoundManager.PlaySound ("Button");
	}

	public void OnFacebookClick()
	{
		SoundManager.PlaySound ("Button");
	}

	public void OnBackToTitleClick()
	{
		nowloading.SetActive (true);
		SoundManager.PlaySound ("Button");
		StartCoroutine (Singleton.LoadLevelWithDelay ("title"));
	}

}
