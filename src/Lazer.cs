/*
 * Moves a projectile forward along its own axis at 70 units per second and destroys it after 0.3
 * seconds, about 21 units away.
 */
using System;
using UnityEngine;

[Serializable]
public class Lazer : MonoBehaviour
{
    private float TpsDestruc;

    public virtual void Start()
    {
        TpsDestruc = Time.fixedTime + 0.3F;
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.forward * 70 * Time.deltaTime);
        if (TpsDestruc < Time.fixedTime) Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
