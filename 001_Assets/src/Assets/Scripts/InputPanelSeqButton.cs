/*
 * Reports a click to the parent panel once, then stays locked until InitButton clears isPress,
 * either after the short ButtonPress flash or from the panel's OnEnable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InputPanelSeqButton : MonoBehaviour
{
	[SerializeField] Sprite spriteON;
	[HideInInspector]public int no;
	SpriteRenderer sr;
	bool isPress = false;
	
	public virtual void Init(int _no)
	{
		no = _no;
		sr = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
	}
	
	public virtual void OnMouseUp ()
	{
		if (!isPress) {
			isPress = true;
			transform.parent.SendMessage ("ButtonTapped", no);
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
		StartCoroutine ("ButtonUp");
	}
	
	public virtual IEnumerator ButtonUp()
	{
		// The lit sprite stays on for a tenth of a second before the button is reset and unlocked.
		yield return new WaitForSeconds (0.1f);
		InitButton ();
	}
}
