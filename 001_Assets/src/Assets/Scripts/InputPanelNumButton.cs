/*
 * Sends its configured value string to the parent panel's ButtonTapped on click.
 */
using UnityEngine;

[System.Serializable]
public class InputPanelNumButton : MonoBehaviour
{
	[SerializeField] string v;
	
  public virtual void OnMouseUp()
  {
    transform.parent.SendMessage ("ButtonTapped", v);
  }
}
