/*
 * Declares a serializable enum of twelve values; its default is Play_quick_match.
 */
using UnityEngine;

[System.Serializable]
public enum Status
{
	Play_quick_match,Play_tounament,Quick_Match,Tournament,Back,New_tounament,MoreGames,Rating,Setting,Helps,ZIGZAG,HUNTING
}
