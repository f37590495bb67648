/*
 * Serializable record that pairs a hint id with a saved key and value.
 */
using System;
[Serializable]
public class clsHintData
{
	public string id;

	public string key;

	public int v;

	public clsHintData(string _id, string _key, int _v)
	{
		this.id = _id;
		this.key = _key;
		this.v = _v;
	}
}
