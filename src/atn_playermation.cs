/*
 * Declares a three-value serializable enum whose default member is ddefault.
 */
using UnityEngine;

[System.Serializable]
public enum atn_playermation
{
	ddefault, player_in,player_out
}
