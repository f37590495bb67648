/*
 * Writes _value into Settings under _variable and saves each time the object is enabled.
 */
using UnityEngine;

[System.Serializable]
public class SetVariable : MonoBehaviour
{

	[SerializeField]
	private string _variable;
	[SerializeField]
	private int _value;
	public virtual void OnEnable()
	{
		Settings.data[_variable] = _value;
		Settings.Save();
	}

	public virtual void Main()
	{
	}
}
