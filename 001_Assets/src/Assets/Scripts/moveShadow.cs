/*
 * Every frame, copies the target's world x position onto this object and leaves its y and z
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class moveShadow : MonoBehaviour {

	[SerializeField]
	Transform target;

	// Update is called once per frame
	void Update () {
	
		float userPositionHorizontal = target.position.x;
		Vector3 position = gameObject.transform.position;
		position.x = userPositionHorizontal;
		gameObject.transform.position = position;

	}
}
