/*
 * A stop button that sends ButtonStopTapped to its parent on the first tap. isPress then blocks
 * repeat taps until InitButton runs, which happens on every OnEnable and 0.1 seconds after
 * ButtonPress shows the spriteON object.
 */
using System.Collections;
using System;
using UnityEngine;
[Serializable]
public class ButtonStop : MonoBehaviour
{
	[SerializeField]
	private GameObject spriteON;

	private bool isPress;

	public ButtonStop()
	{
	}

	public virtual void OnMouseUp()
	{
		if (!isPress)
		{
			isPress = true;
			transform.parent.SendMessage("ButtonStopTapped");
		}
	}

	public virtual void OnEnable()
	{
		InitButton();
	}

	public virtual void InitButton()
	{
		isPress = false;
		spriteON.SetActive(false);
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
	}
}
