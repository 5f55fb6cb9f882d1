/*
 * On click or Escape, sends reset to the object named abtn_hellp, which is looked up by name on
 * every call, and then hides its own object.
 */
using UnityEngine;

public class deactivate : MonoBehaviour {

	
public void OnMouseUp() {
		
		GameObject.Find("abtn_hellp").SendMessage("reset");
		this.gameObject.active=false;
		return;
	}

	void Update ()
	{
			if (Input.GetKeyDown (KeyCode.Escape)) {
						GameObject.Find ("abtn_hellp").SendMessage ("reset");
						
						this.gameObject.active = false;
						
			} //esc key check
	}
}
