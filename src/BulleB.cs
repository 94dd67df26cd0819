/*
 * Bursts this bonus bubble once Tir.NbCoul reaches 0, spawning Exploz at its position; Colli sets
 * Active so the bubble is counted once.
 */
using System;
using UnityEngine;

[Serializable]
public class BulleB : MonoBehaviour
{
    public GameObject Exploz;

    public int Active;

    public virtual void Update()
    {
        if (Tir.NbCoul == 0)
        {
            Instantiate(Exploz, transform.position, new Quaternion(0, 0, 0, 0));
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
