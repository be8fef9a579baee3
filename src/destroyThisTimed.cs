/*
 * Destroys its GameObject destroyTime seconds after Start, five by default.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyThisTimed : MonoBehaviour
{
    public float destroyTime;

    public destroyThisTimed()
    {
        this.destroyTime = 5;
    }

    public virtual void Start()
    {
        // The delay is read once here, so later changes to destroyTime have no effect.
        Destroy(this.gameObject, this.destroyTime);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
