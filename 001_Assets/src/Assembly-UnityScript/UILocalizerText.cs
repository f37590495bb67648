/*
 * At Start, applies Japanese text and font size to the UI Text when the system language is
 * Japanese.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class UILocalizerText : MonoBehaviour
{
	[SerializeField]
	private string textJapanese;
	
	[SerializeField]
	private int fontSize_Ja;
	
	private Text txt;

	public UILocalizerText ()
	{
	}

	public virtual void Start ()
	{
		txt = (Text)gameObject.GetComponent(typeof(Text));
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			// An empty textJapanese or a fontSize_Ja of zero or less keeps the existing value.
			if (textJapanese != string.Empty) {
				txt.text = textJapanese;
			}
			if (fontSize_Ja > 0) {
				txt.fontSize = fontSize_Ja;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
