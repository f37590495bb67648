/*
 * Shows a pickup on enable only while its isv flag is 1; clicking it then clears the flag, saves,
 * hands the item to ItemManager and may change frames.
 */
using UnityEngine;

[System.Serializable]
public class GetItem_Memo2 : MonoBehaviour
{

	[SerializeField]
	private GameObject _item;
	private string _name;
	private string _key;
	public GameObject sp;
	[SerializeField]
	private bool MoveFrameAfterGet;
	[SerializeField]
	private bool sync;
	[SerializeField]
	private GameObject nextFrame;
	[SerializeField]
	private AudioSource sndMove;
	private BoxCollider2D coll;
	public virtual void Awake()
	{
		_name = _item.name;
		_key = "isv" + _name;
		// The first child holds the visible sprite, and it is toggled together with the collider
		// so a hidden pickup cannot be clicked.
		sp = transform.GetChild(0).gameObject;
		coll = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
	}

	public virtual void OnEnable()
	{
		if (Settings.data[_key] == 1)
		{
			sp.SetActive(true);
			coll.enabled = true;
		}
		else
		{
			sp.SetActive(false);
			coll.enabled = false;
		}
	}

	public virtual void OnMouseUp()
	{
		if (Settings.data[_key] == 1)
		{
			SoundManager.PlaySound("Get");
			sp.SetActive(false);
			coll.enabled = false;
			ItemManager.ShowItem(_name);
			ItemManager.ShowDetail(_name);
			Settings.data[_key] = 0;
			Settings.Save();
			// sync moves frames right after the pickup, while MoveFrameAfterGet only moves on
			// clicks that find the flag not at 1.
			if (sync)
			{
				SoundManager.PlaySound(sndMove);
				gameObject.transform.parent.gameObject.SetActive(false);
				nextFrame.SetActive(true);
			}
		}
		else
		{
			if (MoveFrameAfterGet)
			{
				SoundManager.PlaySound(sndMove);
				gameObject.transform.parent.gameObject.SetActive(false);
				nextFrame.SetActive(true);
			}
		}
	}

	public virtual void ShowSprite()
	{
	}

	public virtual void Main()
	{
	}
}
