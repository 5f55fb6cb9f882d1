/*
 * Declares a serializable enum of three values, with Times as its default.
 */
using UnityEngine;

[System.Serializable]
public enum _setting
{
	Times,Mode,Speaker
}
