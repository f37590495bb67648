/*
 * Counts down from 1201 seconds, but only after StartTimer unpauses it, and writes the time as
 * m:ss to a TextMesh each frame. When the count reaches zero, Bomb stops the timer, closes item
 * detail and hints, and starts the white-out. BombEnd hides every active frame under the frame
 * manager and then shows the bomb door.
 */
using UnityEngine;

[System.Serializable]
public class BombTimer : MonoBehaviour 
{
	float startTime = 1201;
	float timer;
	public bool	paused = true;

	[SerializeField]
	TextMesh tmesh;

	[SerializeField]
	GameObject objWhiteOut;
	[SerializeField]
	GameObject objHintManager;
	[SerializeField]
	GameObject objFrameManager;

	[SerializeField]
	GameObject frameBombDoor;

	void Start()
	{
		reset ();
	}

	public void Clear()
	{
		StopTimer ();
	}

	public void Bomb()
	{
		StopTimer ();
		ItemManager.CloseDetail();
		objWhiteOut.SetActive (true);
		objHintManager.SendMessage ("CloseHint");
		objWhiteOut.SendMessage ("Go");
	}

	public void BombEnd()
	{
		// Only frames exactly two levels below the frame manager are checked, meaning children of
		// each group.
		foreach (Transform group in objFrameManager.transform) {
			foreach (Transform frame in group) {
				if (frame.gameObject.activeInHierarchy) {
					frame.gameObject.SetActive(false);
				}
			}
		}

		frameBombDoor.SetActive (true);
	}

	void reset()
	{
		if (objWhiteOut)
			objWhiteOut.SetActive (false);

		timer = startTime;
	}

	public void StartTimer()
	{
		reset ();
		paused = false;
		Debug.Log ("Bomg StartTimer");
	}

	public void StopTimer()
	{
		paused = true;
		Debug.Log ("Bomg StopTimer");
	}

	void Update () 
	{
		if (paused) return;

		timer -= Time.deltaTime;
		if (timer <= 0) {
			timer = 0;
			paused = true;
			Bomb ();
		}

		if (tmesh)
			tmesh.text = string.Format ("{0:0}:{1:00}", Mathf.Floor (timer / 60f), Mathf.Floor (timer % 60f));
	}

}
