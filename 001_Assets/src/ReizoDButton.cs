/*
 * On click, moves away from the parent frame. When requirement is satisfied and nextFrame is set,
 * it goes to nextFrame, and it can first store _value under variable in Settings. Otherwise it
 * falls back to the optional _NC sound and frame.
 */
using UnityEngine;

[System.Serializable]
public class ReizoDButton : MonoBehaviour
{

	[SerializeField]
	public GameObject nextFrame_NC;
	[SerializeField]
	private AudioSource soundMove_NC;
	[SerializeField]
	private clsRequirement[] requirement;
	[SerializeField]
	public GameObject nextFrame;
	[SerializeField]
	private AudioSource soundMove;

	[HideInInspector]
	public GameObject parent;

	[SerializeField]
	private bool ChangeValueWithFrameMove;
	[SerializeField]
	private string variable;
	[SerializeField]
	private int _value;
	public virtual void Awake()
	{
		if (!parent)
		{
			parent = transform.parent.gameObject;
		}
	}

	public virtual void OnMouseUp()
	{
		if (!clsRequirement.IsSatisfy(requirement))
		{
			if (soundMove_NC)
			{
				SoundManager.PlaySound(soundMove_NC);
			}
			if (nextFrame_NC)
			{
				parent.SetActive(false);
				nextFrame_NC.SetActive(true);
			}
		}
		else
		{
			// If requirement is satisfied but nextFrame is unset, the click does nothing, and the
			// value is not written either.
			if (nextFrame)
			{
				if (ChangeValueWithFrameMove)
				{
					Settings.data[variable] = _value;
					Settings.Save();
				}
				SoundManager.PlaySound(soundMove);
				parent.SetActive(false);
				nextFrame.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
