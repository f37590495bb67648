/*
 * Shows only one of the objs at a time: enabling hides them all, and ButtonPress(no) hides all of
 * them and then shows index no.
 */
using UnityEngine;

[System.Serializable]
public class clockPanel : MonoBehaviour
{

	[SerializeField]
	private GameObject[] objs;
	public virtual void OnEnable()
	{
		hideAll();
	}

	public virtual void hideAll()
	{
		for (int i = 0; i < objs.Length; i++)
		{
			objs[i].SetActive(false);
		}
	}

	public virtual void ButtonPress(int no)
	{
		hideAll();
		objs[no].SetActive(true);
	}

	public virtual void Main()
	{
	}
}
