/*
 * Animates one coloured bubble and handles its burst. Start sets a random delay, and a tier offset
 * from Bmenu.EmiT. Update grows the bubble to unit scale after that delay. Once Tir.exploz is 2,
 * Update either replaces the bubble with an explosion effect and possibly a reward object, or
 * marks it inactive. After calibration an inactive bubble falls under gravity and disables this
 * script until Colli enables it again.
 */
using System;
using UnityEngine;

[Serializable]
public class Bulle
    : MonoBehaviour
{
    public int Couleur;

    public int Active;

    public GameObject[] BillBB;

    public GameObject[] prefabExplozBul;

    public int NumDep;

    private GameObject Exploz;

    private int Dep;

    private int BoBil;

    private float Temp;

    private float Rand;

    private float TDeltaT;

    private int ModEmi;

    public virtual void Start()
    {
        // This is the delay before growth starts, in seconds; it later also sets the pop sound
        // pitch, which ranges from 2.3 to 4.3.
        Rand = UnityEngine.Random.Range(0.8F, 2.8F);
        Temp = Rand + Time.fixedTime;

        // EmiT values other than 0, 2 or 4 leave ModEmi at 0.
        if (Bmenu.EmiT == 0) ModEmi = 1;
        if (Bmenu.EmiT == 2) ModEmi = 2;
        if (Bmenu.EmiT == 4) ModEmi = 3;
    }

    public virtual void Update()
    {
        TDeltaT = Time.deltaTime;

        if (Dep == 0)
        {
            // Each axis grows by 3 units per second, so one unit of scale takes about a third of a
            // second.
            if (transform.localScale.x < 1 && Time.fixedTime > Temp)
            {
                var scaleX           = transform.localScale.x + 3 * TDeltaT;
                var localScale       = transform.localScale;
                localScale.x         = scaleX;
                transform.localScale = localScale;
                var scaleY           = transform.localScale.y + 3 * TDeltaT;
                var vector3          = transform.localScale;
                vector3.y            = scaleY;
                transform.localScale = vector3;
                var scaleZ           = transform.localScale.z + 3 * TDeltaT;
                var vector           = transform.localScale;
                vector.z             = scaleZ;
                transform.localScale = vector;
            }

            // Overshoot is clamped to 1 and Dep is set to 1, so growth ends and the sound plays
            // only once.
            if (transform.localScale.x > 1)
            {
                var scaleX           = 1;
                var localScale       = transform.localScale;
                localScale.x         = scaleX;
                transform.localScale = localScale;
                var scaleY           = 1;
                var vector3          = transform.localScale;
                vector3.y            = scaleY;
                transform.localScale = vector3;
                var scaleZ           = 1;
                var vector           = transform.localScale;
                vector.z             = scaleZ;
                transform.localScale = vector;
                GetComponent<AudioSource>().pitch = Rand + 1.5F;
                GetComponent<AudioSource>().Play();
                Dep        = 1;
            }
        }

        // When fewer than 4 hits were scored, bubbles stay in place and are reset to Active 0
        // instead.
        if (Tir.exploz == 2)
            if (Tir.ScorCoup >= 4)
            {
                // With ModEmi 2, counts work like this. A count of 6 to 9 gives BillBB[7] only
                // while ScorCoup times Multi reaches PTBNoir, which then rises by 20. A count of
                // 10 or more also disables the collider and gives BillBB[7]. From 12 to 17,
                // BillBB[8] replaces it when PTBBlanc is reached, which then rises by 300. A count
                // of 18 or more always gives BillBB[8].
                if (Active == 2)
                {
                    Exploz = prefabExplozBul[Couleur];
                    if (Tir.ScorCoup >= 4 + ModEmi)
                    {
                        if (Tir.ScorCoup >= 8 + ModEmi)
                        {
                            GetComponent<SphereCollider>().enabled = false;
                            if (Tir.ScorCoup >= 10 + ModEmi)
                                if (Tir.ScorCoup >= 16 + ModEmi)
                                {
                                    Instantiate(BillBB[8], transform.position, new Quaternion(0, 0, 0, 0));
                                    Exploz  = prefabExplozBul[8];
                                    BoBil = 1;
                                }
                                else if (Tir.ScorCoup * Tir.Multi >= Bmenu.PTBBlanc)
                                {
                                    Bmenu.PTBBlanc += 30 * ModEmi + 240;
                                    Instantiate(BillBB[8], transform.position, new Quaternion(0, 0, 0, 0));
                                    Exploz  = prefabExplozBul[8];
                                    BoBil = 1;
                                }

                            if (BoBil == 0)
                            {
                                Instantiate(BillBB[7], transform.position, new Quaternion(0, 0, 0, 0));
                                Exploz = prefabExplozBul[7];
                            }
                        }
                        else if (Tir.ScorCoup * Tir.Multi >= Bmenu.PTBNoir)
                        {
                            GetComponent<SphereCollider>().enabled = false;
                            Bmenu.PTBNoir += 10 * ModEmi;
                            Instantiate(BillBB[7], transform.position, new Quaternion(0, 0, 0, 0));
                            Exploz = prefabExplozBul[7];
                        }

                        BoBil = 0;
                    }
                }
                else
                    Exploz = prefabExplozBul[Couleur];

                // Every bubble that reaches this point, rewarded or not, leaves its chosen effect
                // and is destroyed; bubbles not marked Active 2 use their own colour effect.
                Instantiate(Exploz, transform.position, new Quaternion(0, 0, 0, 0));
                Destroy(gameObject);
            }
            else
                Active = 0;

        // Disabling the component stops Update on later frames, so the bubble just falls until
        // Colli enables it again.
        if (Cam.OkCalibrage == 1 && Active == 0)
        {
            GetComponent<Rigidbody>().useGravity = true;
            ((Bulle) gameObject.GetComponent(typeof(Bulle))).enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
