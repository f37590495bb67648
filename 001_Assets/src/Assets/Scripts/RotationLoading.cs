/*
 * Spins this object one degree per frame about z while waiting five seconds, then loads the
 * "title" scene.
 */
using UnityEngine;
using System.Collections;

public class RotationLoading : MonoBehaviour {

    void Start() {
        StartCoroutine( WaitLoading() );
    }

    void Update () {
        gameObject.transform.Rotate(0, 0, -1);
    }

    IEnumerator WaitLoading() {
        yield return new WaitForSeconds(5.0f);
        Application.LoadLevel("title");
    }
}
