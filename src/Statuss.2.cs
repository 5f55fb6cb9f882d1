/*
 * Declares a six-value serializable enum, separate from the lowercase statuss that pause switches
 * on.
 */
using UnityEngine;

[System.Serializable]
public enum Statuss
{
	Play_quick_match, Play_Status, Play_Tmatch, Play_Qmatch,Back,New_tounament
}
