/*
 * Forwards each mouse release on this object to its parent as Open.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonOpen : MonoBehaviour
{
	public ButtonOpen()
	{
	}

	public virtual void OnMouseUp()
	{
		transform.parent.SendMessage("Open");
	}
}
