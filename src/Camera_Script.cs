/*
 * Moves the camera during kick-off, goal-kick and corner phases, reading the phase from an
 * InGameState_Script on the same object. For kick-offs and goal kicks it eases toward a point
 * offset from target, with height and depth shifted by counter, which CamChange rerolls on a
 * repeating timer. For corners it snaps to a spot behind the taker.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour {

	public Transform target;
	public Vector3 targetOffsetPos;

	Vector3 oldPos;
	
	public int counter;
	public int Ycounter;

	void Start () {
		
		// The first reroll comes after 2–5 s and then every 3–6 s; both delays are drawn once
		// here, not on each call.
		InvokeRepeating ("CamChange", Random.Range(2.0f,5.0f), Random.Range(3.0f,6.0f));
	}
	
	
	void CamChange(){

		// The int overload of Random.Range excludes the maximum, so counter runs from -3 to 19. It
		// raises the camera and pulls it back on z by the same amount.
		counter= Random.Range(-3,20);
		
			
	}
	
	
   void LateUpdate () {

		if (GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.KICK_OFF 
						
				|| GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.GOAL_KICK_RUNNING 
						
				|| GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.GOAL_KICK_KICKING

						|| GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.PREPARE_TO_KICK_OFF) {
						
				oldPos = transform.position;
				Vector3 currentPos = new Vector3 (target.position.x + targetOffsetPos.x + Ycounter,
																		 target.position.y + targetOffsetPos.y + counter ,
																		target.position.z + targetOffsetPos.z - counter);

				// Covering 5% of the remaining gap each frame gives a frame-rate dependent ease,
				// e.g. 10 units away becomes 9.5.
				float x1 = Mathf.Lerp (oldPos.x, currentPos.x, 0.05f);
				float y1 = Mathf.Lerp (oldPos.y, currentPos.y, 0.05f);
				float z1 = Mathf.Lerp (oldPos.z, currentPos.z, 0.05f);
		
				transform.position = new Vector3 (x1,y1, z1);

		
				transform.LookAt ( target );
				
				
				
		}

		if (GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.CORNER_CHASING
						
				|| GetComponent<InGameState_Script> ().state == InGameState_Script.InGameState.CORNER_DOING) {
						
				GameObject taker = GetComponent<InGameState_Script> ().candidateToThrowIn;
				
				if (taker) {
						// Sits 15 units behind and 3 above the taker, set directly with no
						// smoothing.
						transform.position = taker.transform.position - taker.transform.forward * 15.0f + taker.transform.up * 3.0f;
						
						transform.LookAt (target);
				}
		
		}

		

	}
	
	
}
