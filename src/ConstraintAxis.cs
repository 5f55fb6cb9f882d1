/*
 * Declares a serializable enum naming the three axes X, Y and Z.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis
{
	X, Y, Z
}
