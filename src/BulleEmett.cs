/*
 * Fires bubbles from an emitter. While calibration is done and the round runs, Update plays the
 * emitter animation at a speed set by mode, and it stops the animation when colours run out or a
 * player state is set. EmettBulle picks a bonus index or a random colour, updates Tir.NbBul, and
 * launches the matching prefab with a forward push.
 */
using System;
using UnityEngine;

[Serializable]
public class BulleEmett : MonoBehaviour
{
    public GameObject[] prefabSphereBul;

    public GameObject[] prefabExplozBul;

    private GameObject prefabSphere;

    private GameObject bullInstance;

    private int RandBull;

    private int EmiOk;

    private int EmettPsyko;

    public virtual void Start()
    {
        // This is the divisor for the TestSc 2 animation speed; other EmiT values leave it at 0.
        if (Bmenu.EmiT == 0) EmettPsyko = 200;
        if (Bmenu.EmiT == 2) EmettPsyko = 120;
        if (Bmenu.EmiT == 4) EmettPsyko = 90;
    }

    public virtual void Update()
    {
        if (Cam.OkCalibrage == 1 && Bmenu.Fin == 0)
        {
            if (Bmenu.TestSc == 0)
            {
                if (Bmenu.EmiT == 0) GetComponent<Animation>().Play("BilleMekaE");
                if (Bmenu.EmiT == 2) GetComponent<Animation>().Play("BilleMekaM");
                if (Bmenu.EmiT == 4) GetComponent<Animation>().Play("BilleMekaH");
            }

            if (Bmenu.TestSc == 2)
            {
                // With Crono 240 and a divisor of 120, the speed is 4.
                GetComponent<Animation>()["BilleMekaM"].speed = 2 + Bmenu.Crono / EmettPsyko;
                GetComponent<Animation>().Play("BilleMekaM");
            }

            if (Bmenu.TestSc == 3 && Tir.EtatAdv == 0 && Tir.EtatPlayer == 0)
            {
                GetComponent<Animation>()["BilleMekaM"].speed = 1.5F + Tir.MultiScrolAdv * 10;
                GetComponent<Animation>().Play("BilleMekaM");
            }
        }

        // This is checked after the plays above, so a stop condition wins in the same frame.
        if (Tir.NbCoul <= 1 || Bmenu.TropBill == 1 || Tir.EtatPlayer != 0 || Tir.EtatAdv != 0)
            GetComponent<Animation>().Stop();
    }

    public virtual void EmettBulle()
    {
        if (Bmenu.Fin == 0 && Tir.NbCoul > 1)
            while (EmiOk == 0)
            {
                if (Bmenu.TestSc == 0)
                {
                    if (Bmenu.TpsBonusB >= Bmenu.EmiBonusB)
                    {
                        RandBull = 8;
                        EmiOk    = 1;
                        Bmenu.TpsBonusB = 0;
                    }

                    // This is checked after the index 8 bonus, so when both timers are due, index
                    // 7 wins and both timers are reset.
                    if (Bmenu.TpsBonus >= Bmenu.EmiBonus)
                    {
                        RandBull = 7;
                        EmiOk    = 1;
                        Bmenu.TpsBonus = 0;
                    }
                }

                if (EmiOk != 1)
                {
                    // Range with int bounds returns 0 to 6; a colour is accepted only while its
                    // count is above zero, except in TestSc 2.
                    RandBull = UnityEngine.Random.Range(0, 7);
                    if (Tir.NbBul[RandBull] > 0 || Bmenu.TestSc == 2)
                    {
                        Tir.NbBul[RandBull]++;
                        EmiOk = 1;
                    }
                }

                // Without this exit, the loop would spin forever once no colour has a count left.
                if (Tir.NbCoul == 0 || Tir.NbBul[0] == 0 && Tir.NbBul[1] == 0 && Tir.NbBul[2] == 0 && Tir.NbBul[3] == 0 &&
                    Tir.NbBul[4] == 0 && Tir.NbBul[5] == 0 && Tir.NbBul[6] == 0) break;
            }

        if (EmiOk == 1)
        {
            EmiOk         = 0;
            prefabSphere  = prefabSphereBul[RandBull];
            Instantiate(prefabExplozBul[RandBull], transform.position, new Quaternion(0, 0, 0, 0));
            bullInstance = Instantiate(prefabSphere,        transform.position, transform.rotation);
            // The force acts along world +z, the same axis Cam sets gravity on.
            bullInstance.GetComponent<Rigidbody>().AddForce(0, 0, 500);
            GetComponent<AudioSource>().Play();
        }
    }

    public virtual  void Main() { }
}
