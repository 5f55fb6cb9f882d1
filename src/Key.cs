/*
 * Declares a serializable two-value enum whose default value is next.
 */
using UnityEngine;

[System.Serializable]
public enum Key
{
	next, back
}
