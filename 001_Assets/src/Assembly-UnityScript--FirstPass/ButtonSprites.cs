/*
 * Holds a sprite array set in the Inspector, with no logic of its own.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonSprites : MonoBehaviour
{
	[SerializeField]
	public Sprite[] sprites;

	public ButtonSprites()
	{
	}
}
