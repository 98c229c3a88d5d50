/*
 * Lists seven control states, numbered 0 through 6 in declared order.
 */
using System;

[Serializable]
public enum ControlState : int
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}
