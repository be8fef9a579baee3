/*
 * Serializable enum of nine screen grid positions plus custom, which has value 9.
 */
using System;

[Serializable]
public enum radarLocationValues
{
	topLeft,
	topCenter,
	topRight,
	middleLeft,
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom
}
