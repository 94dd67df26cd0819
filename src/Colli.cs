/*
 * Trigger volume that claims bubbles. While it overlaps an inactive bubble, it marks the bubble
 * Active 1 and enables its Bulle script again. It destroys itself when Tir.exploz is 2 or
 * OkCalibrage is 3.
 */
using System;
using UnityEngine;

[Serializable]
public class Colli : MonoBehaviour
{
    public GameObject prefabColli;

    public int systeme;

    private int coul;

    /// <summary>
    /// coul starts at -1 until a bubble sets it.
    /// </summary>
    public Colli()
    {
        coul = -1;
    }

    public virtual void Update()
    {
        if (Tir.exploz == 2 || Cam.OkCalibrage == 3) Destroy(gameObject);
    }

    public virtual void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step of an overlap; the Active check keeps each
        // bubble from being counted twice.
        if (other.gameObject.CompareTag("Bulle0") || other.gameObject.CompareTag("Bulle1") ||
            other.gameObject.CompareTag("Bulle2") || other.gameObject.CompareTag("Bulle3") ||
            other.gameObject.CompareTag("Bulle4") || other.gameObject.CompareTag("Bulle5") ||
            other.gameObject.CompareTag("Bulle6"))
            if (((Bulle) other.gameObject.GetComponent(typeof(Bulle))).Active == 0)
            {
                // Mode 0 claims only bubbles of colour Tir.Coul, spawns prefabColli and adds one
                // hit to Tir.ScorCoup.
                if (systeme == 0 &&
                    ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).Couleur == Tir.Coul)
                {
                    ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).Active = 1;
                    Instantiate(prefabColli, other.gameObject.transform.position, other.gameObject.transform.rotation);
                    ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).enabled = true;
                    Tir.ScorCoup++;
                }

                // Mode 1 claims any colour without scoring and takes one from that colour's count
                // in Tir.NbBul.
                if (systeme == 1)
                {
                    coul                                          = ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).Couleur;
                    Tir.NbBul[coul]                               = Tir.NbBul[coul] - 1;
                    ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).Active = 1;
                    ((Bulle) other.gameObject.GetComponent(typeof(Bulle))).enabled = true;
                }
            }

        // In mode 1, bonus bubbles score 7 hits and are destroyed at once.
        if (other.gameObject.CompareTag("Bulle8") && systeme == 1 &&
            ((BulleB) other.gameObject.GetComponent(typeof(BulleB))).Active == 0)
        {
            ((BulleB) other.gameObject.GetComponent(typeof(BulleB))).Active = 1;
            Instantiate(prefabColli, other.gameObject.transform.position, other.gameObject.transform.rotation);
            Tir.ScorCoup += 7;
            Destroy(other.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
