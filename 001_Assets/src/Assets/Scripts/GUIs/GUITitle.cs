/*
 * Runs the title screen. At Start it reads isSaved from Settings. If a save exists, it shows
 * Continue along with the arrow buttons, which switch the main button between Continue and New
 * Game; otherwise only New Game appears and the arrows stay hidden. New Game opens the how-to
 * panel in START mode and How To opens it in BACK mode. Continue loads the saved settings and then
 * the main scene. Escape on Android and Windows quits.
 */
using UnityEngine;

[System.Serializable]
public class GUITitle : MonoBehaviour {

	[SerializeField]
	GameObject guiHowTo;
	[SerializeField]
	GameObject guiInfomation;

	[SerializeField]
	GameObject buttonNEWGAME;
	[SerializeField]
	GameObject buttonCONTINUE;

	[SerializeField]
	GameObject buttonArrowL;
	[SerializeField]
	GameObject buttonArrowR;
	[SerializeField]
	GameObject nowloading;

	bool isSaved;
	bool isCleared;

	// Use this for initialization
	void Start () {
		nowloading.SetActive (false);
		gameObject.SetActive (true);

		isSaved = Settings.GetBool ("isSaved", false);
		isCleared = Settings.GetBool ("isCleared", false);

		if (isSaved) {
			ShowContinue ();
			buttonArrowL.SetActive (true);
			buttonArrowR.SetActive (true);
		} else {
			ShowNewGame ();
			buttonArrowL.SetActive (false);
			buttonArrowR.SetActive (false);
		}

		// Find looks up the object by name on every Start, so the scene needs an active object
		// named AdManager or this call throws.
		GameObject.Find ("AdManager").SendMessage ("ShowInterstitial");
	}

	// Update is called once per frame
	void Update () {
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer ) {
			if (Input.GetKeyUp (KeyCode.Escape) && gameObject.activeInHierarchy) {
				Application.Quit ();
			}
		}
	}

	public void OnInfomationClick()
	{
		SoundManager.PlaySound ("Button");
		gameObject.SetActive (false);
		guiInfomation.SetActive (true);
	}

	public void OnShareClick()
	{
		SoundManager.PlaySound ("Button");
		GameObject.Find ("SNSManager").SendMessage ("OnIntroduceClick");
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

	public void OnNewGameClick()
	{
		gameObject.SetActive (false);
		SoundManager.PlaySound ("Button");
		guiHowTo.SetActive (true);
		// START mode makes the how-to panel show its start button next to Back, so the new game
		// begins from there.
		guiHowTo.SendMessage ("Show", "START");
	}

	public void OnContinueClick()
	{
		// The overlay is activated before the delayed scene load so that it covers the wait.
		nowloading.SetActive (true);
		SoundManager.PlaySound ("Button");
		Settings.Load ();
		StartCoroutine(Singleton.LoadLevelWithDelay ("main"));
	}

	public void OnArrowLRClick()
	{
		SoundManager.PlaySound ("Button");
		// Whichever main button is visible decides the toggle: if New Game is showing it becomes
		// Continue, and the reverse.
		if (buttonNEWGAME.activeInHierarchy) {
			ShowContinue();	
		}else{
			ShowNewGame();
		}
	}

	public void OnHowToClick()
	{
		SoundManager.PlaySound ("Button");
		gameObject.SetActive (false);
		guiHowTo.SetActive (true);
		guiHowTo.SendMessage ("Show", "BACK");
	}

	public void OnMoreAppClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.appsURL);
	}

	public void ShowNewGame()
	{
		buttonNEWGAME.SetActive (true);
		buttonCONTINUE.SetActive (false);
	}

	public void ShowContinue()
	{
		buttonNEWGAME.SetActive (false);
		buttonCONTINUE.SetActive (true);
	}
}
