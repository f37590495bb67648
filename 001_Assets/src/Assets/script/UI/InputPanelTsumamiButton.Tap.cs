/*
 * Sends this button's no to the parent's ButtonTapped on tap, unless DisableButton has set isPress
 * to block taps.
 */
using UnityEngine;

public partial class InputPanelTsumamiButton : ClsRotationBase {

	private bool isPress;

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
