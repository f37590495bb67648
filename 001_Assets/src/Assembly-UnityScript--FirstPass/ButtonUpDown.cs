/*
 * Reports each mouse release to the parent through UpDownTapped, passing this object's name.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonUpDown : MonoBehaviour
{
	public ButtonUpDown()
	{
	}

	public virtual void OnMouseUp()
	{
		transform.parent.SendMessage("UpDownTapped", name);
	}
}
