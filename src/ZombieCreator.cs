/*
 * Spawns copies of randomly chosen prefabs near this object's position. Each frame a countdown
 * drops by the frame time, and once it goes below zero one copy appears within five units either
 * side on x, and the countdown restarts at 0.2 seconds. Pressing space spawns nine copies of one
 * chosen prefab, spread on x and pushed forward on z by up to 13 units. Both paths store the
 * chosen index in the same public field.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ZombieCreator : MonoBehaviour
{
    /// <summary>
    /// Seconds left before the next timed spawn; it starts at 1, so the first copy appears after
    /// about one second.
    /// </summary>
    public float CD;
    public GameObject[] createThis;
    /// <summary>
    /// Chosen prefab index kept as a float; each spawn path overwrites it before use.
    /// </summary>
    public float rndNr;

    public ZombieCreator()
    {
        this.CD = 1f;
    }

    public virtual void Update()
    {
        this.CD = this.CD - Time.deltaTime;
        if (this.CD < 0)
        {
            // Ceil of value times length gives 0 to length; with 3 prefabs, a value of 0.5 gives
            // ceil(1.5) = 2.
            this.rndNr = Mathf.Ceil(UnityEngine.Random.value * Extensions.get_length(this.createThis));
            // Subtracting one maps this to an index from 0 to length minus 1; Max covers a random
            // value of exactly 0, which would otherwise give -1.
            this.rndNr = Mathf.Max(this.rndNr - 1, 0);
            // The x offset is -5 plus up to 10, so copies land within five units either side; y, z
            // and rotation follow the spawner.
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z), this.transform.rotation);
            // Setting a fixed 0.2 instead of adding it drops any overshoot, so the timer spawns at
            // most once per frame.
            this.CD = 0.2f;
        }
        
        // This key check is separate from the timer, so both kinds of spawning can happen in the
        // same frame.
        if (Input.GetKeyDown("space"))
        {
            // The index is drawn once here, so all nine copies below use the same prefab.
            this.rndNr = Mathf.Ceil(UnityEngine.Random.value * Extensions.get_length(this.createThis));
            this.rndNr = Mathf.Max(this.rndNr - 1, 0);
            // Each copy gets its own random x within five units and a z pushed forward by 0 to 13
            // units.
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
            UnityEngine.Object.Instantiate(this.createThis[(int) this.rndNr], new Vector3(this.transform.position.x - 5 + UnityEngine.Random.value * 10, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 13), this.transform.rotation);
        }
    }

    public virtual void Main()
    {
    }
}
