/*
 * Passes a click on this object on to target as an OnMouseUp message, but only when
 * clsRequirement.IsSatisfy accepts the req array.
 */
using UnityEngine;

[System.Serializable]
public class SendOnMouseUp : MonoBehaviour {

	[SerializeField]
	private GameObject target;

	[SerializeField]
	private clsRequirement[] req;
	
	//clsRequirement を満たしているかをチェック
	//満たしていたらonMouseUpをターゲットに送る（itemReq対応）
	public virtual void OnMouseUp () {
	
		//clsRequirementのチェック
		if (clsRequirement.IsSatisfy(req)) {
			target.SendMessage("OnMouseUp");
		}
	}
}
