/*
 * Forwards a mouse press on this object by SendMessage to a target that Start picks from kind: the
 * grandparent, the parent, or the callObject set in the Inspector.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class OnMouseUp : MonoBehaviour
{
	private bool isPressed;
	
	[SerializeField]
	private eOnMouseUpKind kind;
	
	[SerializeField]
	private GameObject callObject;
	
	[SerializeField]
	private string callFunction;
	
	[SerializeField]
	private bool useVariable;
	
	[SerializeField]
	private string callVariable;

	public OnMouseUp ()
	{
	}

	public virtual void Start ()
	{
		isPressed = false;
		if (kind == eOnMouseUpKind.ParentParent) {
			callObject = transform.parent.transform.parent.gameObject;
		} else if (kind == eOnMouseUpKind.Parent) {
			callObject = transform.parent.gameObject;
		} else if (!callObject) {
			Debug.Log("Error!! Button CallObject not set.");
		}
	}

	public virtual void OnMouseDown ()
	{
		if (!isPressed) {
			isPressed = true;
			// With no function name, the parent gets a message built from this object's name; for
			// example, a child named Back sends OnBackClick.
			if (!string.IsNullOrEmpty(callFunction)) {
				if (!useVariable) {
					callObject.SendMessage(callFunction);
				} else {
					callObject.SendMessage(callFunction, callVariable);
				}
			} else {
				gameObject.transform.parent.SendMessage("On" + gameObject.name + "Click");
			}
		}
		// The flag is reset right away, so it never blocks a later press.
		isPressed = false;
	}

	public virtual void Main ()
	{
	}
}
