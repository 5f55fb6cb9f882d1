/*
 * Hides the assigned object when this object is clicked or when Escape is pressed.
 */
using UnityEngine;

public class cancel : MonoBehaviour {

	public GameObject obj;
	// Use this for initialization
	void Start () {
	
	}

public void OnMouseUp() {
		obj.active=false;
		return;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
				obj.active = false;
				return;
		}
	}
}
