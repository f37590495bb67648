using UnityEngine;

[System.Serializable]
public class GUINowloading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
