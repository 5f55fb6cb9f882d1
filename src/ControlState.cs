/*
 * Declares a serializable enum of seven states; its default value is WaitingForFirstTouch.
 */
using UnityEngine;

[System.Serializable]
public enum ControlState
{
	WaitingForFirstTouch, WaitingForSecondTouch, MovingCharacter, WaitingForMovement, ZoomingCamera, RotatingCamera,
	WaitingForNoFingers
}
