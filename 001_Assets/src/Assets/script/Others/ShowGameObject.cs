/*
 * Each time this object is enabled, obj is shown or hidden depending on whether
 * clsRequirement.IsSatisfy accepts preRequestment.
 */
using UnityEngine;

[System.Serializable]
public class ShowGameObject : MonoBehaviour {
	[SerializeField]
	private GameObject obj;
	
	[SerializeField]
	private clsRequirement[] preRequestment;

	public virtual void OnEnable () {
		if (clsRequirement.IsSatisfy(preRequestment)) obj.SetActive(true);
		else obj.SetActive(false);
	}
}
