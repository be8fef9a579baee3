/*
 * Serializable enum naming three camera choices, numbered zero to two.
 */
using System;

[Serializable]
public enum CameraView
{
	CAMERA_1,
	CAMERA_2,
	CAMERA_3
}
