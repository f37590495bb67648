/*
 * Shows at most one of arm1, arm2, futa1 and futa2. Each Show method calls HideAll before
 * activating its own object, and enabling the component hides all four.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSubMoai : MonoBehaviour
{

	[SerializeField]
	private GameObject arm1;
	[SerializeField]
	private GameObject arm2;
	[SerializeField]
	private GameObject futa1;
	[SerializeField]
	private GameObject futa2;
	public virtual void OnEnable()
	{
		HideAll();
	}

	public virtual void ShowArm1()
	{
		HideAll();
		arm1.SetActive(true);
	}

	public virtual void ShowArm2()
	{
		HideAll();
		arm2.SetActive(true);
	}

	public virtual void ShowFuta1()
	{
		HideAll();
		futa1.SetActive(true);
	}

	public virtual void ShowFuta2()
	{
		HideAll();
		futa2.SetActive(true);
	}

	/// <summary>
	/// Every Show method runs this first, so switching never depends on which object was active
	/// before.
	/// </summary>
	public virtual void HideAll()
	{
		arm1.SetActive(false);
		arm2.SetActive(false);
		futa1.SetActive(false);
		futa2.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
