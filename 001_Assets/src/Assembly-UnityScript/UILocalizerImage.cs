/*
 * At Start, replaces the UI Image's sprite with spJapanese when the system language is Japanese
 * and one is assigned; otherwise the original sprite stays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class UILocalizerImage : MonoBehaviour
{
	[SerializeField]
	private Sprite spJapanese;
	
	private Image sp;

	public UILocalizerImage ()
	{
	}

	public virtual void Start ()
	{
		sp = (Image)gameObject.GetComponent(typeof(Image));
		if (Application.systemLanguage == SystemLanguage.Japanese && spJapanese) {
			sp.sprite = spJapanese;
		}
	}

	public virtual void Main ()
	{
	}
}
