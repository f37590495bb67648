/*
 * Serializable record pairing a button object, an ans value and its InputPanelImageButton script,
 * hidden from the Inspector.
 */
using System;
using UnityEngine;
[Serializable]
internal class ButtonData
{
	public GameObject button;

	public int ans;

	[HideInInspector]
	public InputPanelImageButton scr;

	public ButtonData()
	{
	}
}
