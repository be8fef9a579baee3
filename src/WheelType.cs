/*
 * Serializable enum of four wheel positions, plus WHEEL_NONE with value four.
 */
using System;

[Serializable]
public enum WheelType
{
	WHEEL_FRONT_LEFT,
	WHEEL_FRONT_RIGHT,
	WHEEL_REAR_LEFT,
	WHEEL_REAR_RIGHT,
	WHEEL_NONE
}
