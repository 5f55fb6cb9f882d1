/*
 * Lists the six actions pause.ActionUp switches on; pause.btn starts at Resume.
 */
using UnityEngine;

[System.Serializable]
public enum statuss
{
	Resume,
	Pause,
	Mainmenu,
	Next,
	Replay,
	Next_half
}
