/*
 * Clock button that stores isPushClockButton as 1 and shows its pressed sprite. 0.1 s later it
 * resets the sprite, plays soundMove and swaps the parent frame for nextFrame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PushClockRedButton : MonoBehaviour
{

	[SerializeField]
	public GameObject nextFrame;
	[SerializeField]
	private AudioSource soundMove;

	[HideInInspector]
	public GameObject parent;

	[SerializeField]
	private GameObject spriteON;
	private bool isPress;
	public virtual void Awake()
	{
		if (!parent)
		{
			parent = transform.parent.gameObject;
		}
	}

	public virtual void OnEnable()
	{
		InitButton();
	}

	public virtual void InitButton()
	{
		spriteON.SetActive(false);
		isPress = false;
	}

	public virtual void OnMouseUp()
	{
		// isPress blocks repeated clicks during the 0.1 s delay, so the flag is saved and the
		// frame move is queued only once.
		if (!isPress)
		{
			Settings.data["isPushClockButton"] = 1;
			Settings.Save();
			ButtonPress();
		}
	}

	public virtual void ButtonPress()
	{
		isPress = true;
		spriteON.SetActive(true);
		StartCoroutine("ButtonUp");
	}

	public virtual IEnumerator ButtonUp()
	{
		yield return new WaitForSeconds(0.1f);
		InitButton();
		SoundManager.PlaySound(soundMove);
		parent.SetActive(false);
		nextFrame.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
