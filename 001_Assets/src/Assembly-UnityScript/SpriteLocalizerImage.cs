/*
 * At Start, swaps the SpriteRenderer's sprite for spJapanese when the system language is Japanese
 * and a sprite is assigned; otherwise the existing sprite stays.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class SpriteLocalizerImage : MonoBehaviour
{
	[SerializeField]
	private Sprite spJapanese;
	
	private SpriteRenderer sr;

	public SpriteLocalizerImage ()
	{
	}

	public virtual void Start ()
	{
		sr = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
		if (Application.systemLanguage == SystemLanguage.Japanese && spJapanese) {
			sr.sprite = spJapanese;
		}
	}

	public virtual void Main ()
	{
	}
}
