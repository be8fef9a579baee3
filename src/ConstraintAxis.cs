/*
 * Serializable enum naming the three axes X, Y and Z.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}
