/*
 * Drives the how-to panel. Show("BACK") hides the start button, and any other mode shows it; Back
 * is visible in both cases. Start deletes the saved settings and loads the main scene behind a
 * loading overlay. Back, or Escape on Android and Windows, hides this panel and reactivates the
 * title.
 */
using UnityEngine;

[System.Serializable]
public class GUIHowTo : MonoBehaviour {

	[SerializeField]
	GameObject guiTitle;

	[SerializeField]
	GameObject buttonStart;
	[SerializeField]
	GameObject buttonBack;

	[SerializeField]
	GameObject nowloading;

	// Update is called once per frame
	void Update () {
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer ) {
			if (Input.GetKeyUp (KeyCode.Escape) && gameObject.activeInHierarchy) {
				OnBackClick ();
			}
		}
	}

	public void Show(string mode)
	{
		if (mode == "BACK") {
			buttonStart.SetActive(false);
			buttonBack.SetActive(true);
		}else{
			buttonStart.SetActive(true);
			buttonBack.SetActive(true);
		}
	}

	public void OnStartClick()
	{
		nowloading.SetActive (true);
		SoundManager.PlaySound ("Button");
		Settings.Delete ();
		StartCoroutine(Singleton.LoadLevelWithDelay ("main"));
	}

	public void OnBackClick()
	{
		SoundManager.PlaySound ("Button");
		gameObject.SetActive (false);
		guiTitle.SetActive (true);
	}

}
