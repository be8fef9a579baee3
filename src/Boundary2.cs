/*
 * Serializable pair of 2D corner points, min and max, both initially zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Boundary2
{
    public Vector2 min;
    public Vector2 max;

    public Boundary2()
    {
        this.min = Vector2.zero;
        this.max = Vector2.zero;
    }
}
