/*
 * Plays a sound or sends a message chosen by an int index into arrays filled in the inspector; an
 * index outside an array throws.
 */
using UnityEngine;

[System.Serializable]
class SendMessageData {
    public GameObject obj;
    public string func;
    public string variable;
}

public class AnimationSub : MonoBehaviour {

    [SerializeField]
    AudioSource[] sound;
    [SerializeField]
    SendMessageData[] sms;

    void PlaySound(int idx) {
        SoundManager.PlaySound( sound[idx] );
    }
    
    void _SendMessage(int idx) {
        // An empty variable means the message is sent with no argument.
        if (sms[idx].variable == string.Empty) {
            sms[idx].obj.SendMessage( sms[idx].func );
        } else {
            sms[idx].obj.SendMessage( sms[idx].func, sms[idx].variable );
        }
    }
}
