/*
 * Serializable pair of a target object and a message function name.
 */
using System;
using UnityEngine;
[Serializable]
internal class clsSendMessageWithClear
{
	public GameObject obj;

	public string func;

	public clsSendMessageWithClear()
	{
	}
}
