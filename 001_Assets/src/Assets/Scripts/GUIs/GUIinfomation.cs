/*
 * Runs the information panel. Two buttons open the homeURL and beldaraURL addresses held in
 * Settings. Back, or Escape on Android and Windows, plays the button sound, hides this panel and
 * reactivates the title screen.
 */
using UnityEngine;

[System.Serializable]
public class GUIinfomation : MonoBehaviour {

	[SerializeField]
	GameObject guiTitle;

	[SerializeField]
	GameObject buttonBack;
	[SerializeField]
	GameObject buttonIxveRix;
	[SerializeField]
	GameObject buttonBELDARA;

	// Update is called once per frame
	void Update () {
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer ) {
			if (Input.GetKeyUp (KeyCode.Escape) && gameObject.activeInHierarchy) {
				OnBackClick ();
			}
		}
	}

	public void OnIxveRixClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.homeURL);
	}

	public void OnBELDARAClick()
	{
		SoundManager.PlaySound ("Button");
		Application.OpenURL (Settings.beldaraURL);
	}

	public void OnBackClick()
	{
		SoundManager.PlaySound ("Button");
		gameObject.SetActive (false);
		guiTitle.SetActive (true);
	}

}
