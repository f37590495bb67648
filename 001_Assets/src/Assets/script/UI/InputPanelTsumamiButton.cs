using UnityEngine;

[System.Serializable]
public class InputPanelTsumamiButton : MonoBehaviour {

	[HideInInspector]
	public int no;
	private bool isPress;

	public virtual void Init (int _no) {
		no = _no;
	}

	public virtual void OnMouseUp () {
		if (!isPress) {
			transform.parent.SendMessage("ButtonTapped", no);
		}
	}
	
	public virtual void EnableButton () {
		isPress = false;
	}
	public virtual void DisableButton () {
		isPress = true;
	}

}
