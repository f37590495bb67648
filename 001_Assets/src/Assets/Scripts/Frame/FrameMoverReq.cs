/*
 * On click, checks requirement through clsRequirement.IsSatisfy and takes one of two routes. If
 * unmet, it plays the _NC sound and moves to nextFrame_NC when that is set. If met, it moves to
 * nextFrame.
 */
using UnityEngine;

public class FrameMoverReq : MonoBehaviour {
    [SerializeField] 
    public GameObject nextFrame_NC;
    [SerializeField] 
    AudioSource soundMove_NC;

    [SerializeField] clsRequirement[] requirement;
    [SerializeField] 
    public GameObject nextFrame;
    [SerializeField] 
    AudioSource soundMove;
    [HideInInspector] public GameObject parent;

    [SerializeField] bool ChangeValueWithFrameMove;
    [SerializeField] string variable;
    [SerializeField] int _value;

	void Awake () {
	    if (!parent) parent = transform.parent.gameObject;
	}

	void OnMouseUp() {
        if (!clsRequirement.IsSatisfy (requirement) ) {
		    if (soundMove_NC) SoundManager.PlaySound(soundMove_NC);
            if (nextFrame_NC) {
                parent.SetActive(false);
  		        nextFrame_NC.SetActive (true);
            }
        } else if (nextFrame) {
            // When the flag is on, Settings.data[variable] is set to _value and saved before the
            // frame switch.
            if (ChangeValueWithFrameMove) {
                Settings.data[variable] = _value;
                Settings.Save();
            }
            SoundManager.PlaySound(soundMove);
            parent.SetActive(false);
            nextFrame.SetActive (true);
        }
	}
}
