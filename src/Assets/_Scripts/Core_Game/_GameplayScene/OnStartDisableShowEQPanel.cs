using UnityEngine;

public class OnStartDisableShowEQPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hides only the panel's Image, so the object stays active and can still be found by its
        // tag. ShowEQInfo turns the Image on while hovering.
        GetComponent<UnityEngine.UI.Image>().enabled = false;
	}
}
