using UnityEngine;

/// <summary>
/// The match state that Camera_Script reads on its own object. The match that sets it is not in
/// the code.
/// </summary>
public class InGameState_Script : MonoBehaviour {

	public enum InGameState
	{
		PREPARE_TO_KICK_OFF,
		KICK_OFF,
		GOAL_KICK_RUNNING,
		GOAL_KICK_KICKING,
		CORNER_CHASING,
		CORNER_DOING
	};

	public InGameState state;
	public GameObject candidateToThrowIn;
}
