/*
 * After Go, fades its renderer from clear to white one fixed step at a time. It then sends BombEnd
 * to its parent and deactivates.
 */
using UnityEngine;

[System.Serializable]
public class WhiteOut : MonoBehaviour
{
	float _alpha;
	int cnt;

	public void Go()
	{
		cnt = 0;
		_alpha = 0;
		SetAlpha (_alpha);

		SoundManager.PlaySound ("Bomb_Long");
	}

	void FixedUpdate ()
	{
		cnt++;
		if (_alpha < 1.0f) _alpha += 0.008f;

		// The fade lasts 300 fixed steps in total. At +0.008 per step, alpha reaches 1 near step
		// 125 and holds there for the remaining steps.
		if (cnt < 300) {
			SetAlpha (_alpha);
		} else {
			transform.parent.SendMessage("BombEnd");
			gameObject.SetActive(false);
		}
	}

	public void SetAlpha (float a)
	{
		gameObject.GetComponent<Renderer> ().material.color = new Color (1, 1, 1, a);
	}

	public void OnMouseUp()
	{
		Debug.Log ("OnMouseUp");
	}
}
