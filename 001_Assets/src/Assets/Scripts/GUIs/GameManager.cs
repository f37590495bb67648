/*
 * Sets up the main scene's UI by enabling the common GUI and hiding the loading overlay at Start.
 * Escape on Android and Windows, or a call to BackToTitle, shows the overlay and loads the title
 * scene after a delay. GoToEd loads the ed scene immediately, and OnMoreAppClick opens
 * Settings.appsURL.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {

	[SerializeField]
	GameObject guiCommon;
	[SerializeField]
	GameObject nowloading;

	// Use this for initialization
	void Start () {
		guiCommon.SetActive (true);
		nowloading.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer ) {
			if (Input.GetKeyUp (KeyCode.Escape) && gameObject.activeInHierarchy) {
				BackToTitle ();
			} 
		}
	}

	public void BackToTitle()
	{
		nowloading.SetActive (true);
		SoundManager.PlaySound ("Button");
		StartCoroutine(Singleton.LoadLevelWithDelay ("title"));
	}

	public void GoToEd()
	{
		Debug.Log ("GotoEd");
		Application.LoadLevel ("ed");
	}

	public void OnMoreAppClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.appsURL);
	}
}
