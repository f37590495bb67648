/*
 * Serializable record pairing a button object, an ans value and its InputPanelBombButton script,
 * hidden from the Inspector.
 */
using System;
using UnityEngine;
[Serializable]
internal class ButtonDataBomb
{
	public GameObject button;

	public int ans;

	[HideInInspector]
	public InputPanelBombButton scr;

	public ButtonDataBomb()
	{
	}
}
