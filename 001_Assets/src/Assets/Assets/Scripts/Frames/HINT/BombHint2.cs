/*
 * Each time the object is enabled, it shows hint2 only if Settings.data issBall equals 1, and
 * hides it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class BombHint2 : MonoBehaviour
{
	[SerializeField]
	GameObject hint2;

	void OnEnable()
	{
		if (Settings.data ["issBall"] == 1) {
			hint2.SetActive (true);
		} else {
			hint2.SetActive (false);
		}
	}
}
