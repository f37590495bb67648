/*
 * On enable, activates one of five frame objects. It picks the highest-numbered tier whose
 * requirement list passes clsRequirement.IsSatisfy, checking 5 down to 2 and falling back to
 * frame1, then deactivates itself.
 */
using System;
using UnityEngine;
[Serializable]
public class FrameSelectorOLD : MonoBehaviour
{
	[SerializeField]
	private clsRequirement[] requirement2;

	[SerializeField]
	private clsRequirement[] requirement3;

	[SerializeField]
	private clsRequirement[] requirement4;

	[SerializeField]
	private clsRequirement[] requirement5;

	[SerializeField]
	private GameObject frame1;

	[SerializeField]
	private GameObject frame2;

	[SerializeField]
	private GameObject frame3;

	[SerializeField]
	private GameObject frame4;

	[SerializeField]
	private GameObject frame5;

	public FrameSelectorOLD()
	{
	}

	public virtual void OnEnable()
	{
		if (clsRequirement.IsSatisfy(this.requirement5))
		{
			this.frame5.SetActive(true);
		}
		else if (clsRequirement.IsSatisfy(this.requirement4))
		{
			this.frame4.SetActive(true);
		}
		else if (clsRequirement.IsSatisfy(this.requirement3))
		{
			this.frame3.SetActive(true);
		}
		else if (clsRequirement.IsSatisfy(this.requirement2))
		{
			this.frame2.SetActive(true);
		}
		else
		{
			this.frame1.SetActive(true);
		}
		// Turning itself off ends the selection. Re-enabling runs it again, and frames activated
		// earlier are never switched off here.
		base.gameObject.SetActive(false);
	}
}
