/*
 * Serializable enum of popup kinds; PAUSED is 1, so NONE is 4.
 */
using System;

[Serializable]
public enum PlayPopups
{
	PAUSED = 1,
	FAILED,
	PARKED,
	NONE
}
