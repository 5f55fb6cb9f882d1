/*
 * Declares a serializable enum of four values with no attached logic.
 */
using UnityEngine;

[System.Serializable]
public enum Arrow_
{
	next_player, back_player, next_oplayer,back_oplayer
}
