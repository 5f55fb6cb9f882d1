/*
 * Declares a three-value serializable enum whose default member is oddefault.
 */
using UnityEngine;

[System.Serializable]
public enum atn_oplayermation
{
	oddefault, oplayer_in, oplayer_out
}
