// A stand-in for the game's ad service (no ad network here): it shows no interstitial, only its
// loading overlay (the GUIAdLoading object) for a second; and the reward ad answers "Failed".
using UnityEngine;

public class AdManager : MonoBehaviour
{
	[SerializeField] GameObject adLoading;
	bool skipNext;

	public void ShowInterstitial()
	{
		if (skipNext) {
			skipNext = false;
			return;
		}
		Debug.Log("AdManager: no interstitial can be shown here.");
		if (!adLoading) return;
		adLoading.SetActive(true);
		adLoading.SendMessage("TimerStart");
	}

	public void SetSkipInterstatial2(bool skip) => skipNext = skip;
}

public class AdManagerReward : MonoBehaviour
{
	// What the reward ad answers; only a test may set another.
	public static string answer = "Failed";

	public void ShowAd()
	{
		Debug.Log("AdManagerReward: " + answer);
		GameObject.Find("HintManager").SendMessage("ShowResult", answer);
	}
}
