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
		int i = 0;
		GameObject[] _items1 = objs;
		for (int _i1 = _items1.Length; i < _i1; i++)
		{
			_items1[i].SetActive(false);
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
