/*
 * Base button that shows spriteON on press and resets it 0.1 s later through the ButtonUp
 * coroutine. OnEnable also resets it, and subclasses override OnMouseUp to decide when ButtonPress
 * runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PushButton : MonoBehaviour
{

	[SerializeField]
	private GameObject spriteON;
	private bool isPress;
	public virtual void OnEnable()
	{
		InitButton();
	}

	public virtual void OnMouseUp()
	{
		ButtonPress();
	}

	public virtual void InitButton()
	{
		spriteON.SetActive(false);
		isPress = false;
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

	public virtual void Main()
	{
	}
}
