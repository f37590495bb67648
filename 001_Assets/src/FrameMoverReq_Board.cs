/*
 * On click, moves from the parent frame to one of three frames, each with its own sound.
 * requirement2 is checked before requirement, so the second frame wins when both sets hold. parent
 * defaults to the transform's parent in Awake and is deactivated just before the chosen frame is
 * activated.
 */
using UnityEngine;

[System.Serializable]
public class FrameMoverReq_Board : MonoBehaviour
{

	[SerializeField]
	public GameObject nextFrame_NC;
	[SerializeField]
	private AudioSource soundMove_NC;
	[SerializeField]
	private clsRequirement[] requirement;
	[SerializeField]
	private clsRequirement[] requirement2;
	[SerializeField]
	public GameObject nextFrame;
	[SerializeField]
	private AudioSource soundMove;
	[SerializeField]
	public GameObject nextFrame2;
	[SerializeField]
	private AudioSource soundMove2;

	[HideInInspector]
	public GameObject parent;

	public virtual void Awake()
	{
		if (!parent)
		{
			parent = transform.parent.gameObject;
		}
	}

	public virtual void OnMouseUp()
	{
		if (clsRequirement.IsSatisfy(requirement2))
		{
			SoundManager.PlaySound(soundMove2);
			parent.SetActive(false);
			nextFrame2.SetActive(true);
		}
		else
		{
			if (clsRequirement.IsSatisfy(requirement))
			{
				SoundManager.PlaySound(soundMove);
				parent.SetActive(false);
				nextFrame.SetActive(true);
			}
			else
			{
				// Fallback when neither set is satisfied: the _NC sound and frame are each
				// optional, and without nextFrame_NC the current frame stays active.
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
		}
	}

	public virtual void Main()
	{
	}
}
