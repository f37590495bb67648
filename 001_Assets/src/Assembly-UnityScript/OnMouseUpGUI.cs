/*
 * Button that shows an English or Japanese label based on the system language. It grows slightly
 * while pressed and, on release, sends a message to a target picked from kind.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class OnMouseUpGUI : MonoBehaviour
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
	
	[SerializeField]
	private GameObject txEn;
	
	[SerializeField]
	private GameObject txEn_p;
	
	[SerializeField]
	private GameObject txJa;
	
	[SerializeField]
	private GameObject txJa_p;
	
	private GameObject tx;
	
	private GameObject tx_p;

	public OnMouseUpGUI ()
	{
	}

	public virtual void Awake ()
	{
		isPressed = false;
		// Both labels are hidden first so only the chosen one ends up active; English is the
		// fallback for any non-Japanese language.
		txJa.SetActive(false);
		txEn.SetActive(false);
		tx = txEn;
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			tx = txJa;
		}
		tx.SetActive(true);
		if (kind == eOnMouseUpKind.ParentParent) {
			callObject = transform.parent.transform.parent.gameObject;
		} else if (kind == eOnMouseUpKind.Parent) {
			callObject = transform.parent.gameObject;
		} else if (!callObject) {
			Debug.Log("Error!! Button CallObject not set.");
		}
	}

	public virtual void OnEnable ()
	{
		// Restores normal scale when re-enabled, in case the object was disabled mid-press at
		// 1.05.
		gameObject.transform.localScale = new Vector3(1, 1, 1);
	}

	public virtual void OnMouseDown ()
	{
		if (!isPressed) {
			isPressed = true;
			gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
		}
	}

	public virtual void OnMouseUp ()
	{
		// Only a press that began on this object fires, because OnMouseDown set isPressed.
		if (isPressed) {
			gameObject.transform.localScale = new Vector3(1, 1, 1);
			if (!string.IsNullOrEmpty(callFunction)) {
				if (!useVariable) {
					callObject.SendMessage(callFunction);
				} else {
					callObject.SendMessage(callFunction, callVariable);
				}
			} else {
				gameObject.transform.parent.SendMessage("On" + gameObject.name + "Click");
			}
			isPressed = false;
		}
	}

	public virtual void Main ()
	{
	}
}

/// <summary>
/// Chooses where the button's message goes: the grandparent, the parent, or, with Option, the
/// callObject set in the Inspector.
/// </summary>
[Serializable]
public enum eOnMouseUpKind
{
	ParentParent,
	
	Parent,
	
	Option
}
