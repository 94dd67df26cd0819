/*
 * Destroys its own GameObject on any frame where Bmenu.RePlay equals 1.
 */
using System;
using UnityEngine;

[Serializable]
public class BullDep : MonoBehaviour
{
    public virtual void Update()
    {
        if (Bmenu.RePlay == 1) Destroy(transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
