/*
 * Declares a serializable enum of three values: Yes, No and Exit.
 */
using UnityEngine;

[System.Serializable]
public enum btns
{
	Yes,No,Exit
}
