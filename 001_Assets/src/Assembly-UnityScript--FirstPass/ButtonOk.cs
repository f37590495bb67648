/*
 * An OK button that accepts one tap: the first mouse release sends Ok to the parent and sets
 * isPress, which blocks further taps until InitButton clears it. ButtonPress shows spriteON for
 * 0.1 seconds, then InitButton removes the sprite and unlocks the button.
 */
using System.Collections;
using System;
using UnityEngine;
[Serializable]
public class ButtonOk : MonoBehaviour
{
	[SerializeField]
	private Sprite spriteON;

	private SpriteRenderer sr;

	private bool isPress;

	public ButtonOk()
	{
	}

	public virtual void Start()
	{
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}

	public virtual void OnMouseUp()
	{
		if (!isPress)
		{
			isPress = true;
			transform.parent.SendMessage("Ok");
		}
	}

	public virtual void InitButton()
	{
		sr.sprite = null;
		isPress = false;
	}

	public virtual void ButtonPress()
	{
		isPress = true;
		sr.sprite = spriteON;
		StartCoroutine("ButtonUp");
	}

	public virtual IEnumerator ButtonUp()
	{
		yield return new WaitForSeconds(0.1f);
		InitButton();
	}
}
