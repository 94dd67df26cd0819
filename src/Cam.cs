/*
 * Holds static calibration state shared across scripts. FixedUpdate sets OkCalibrage to 1 about
 * 6.08 seconds after start, or after the connection is ready in TestSc 3. At that point it also
 * sets gravity along +z and clears Tir.EtatPlayer and Bmenu.RePlay.
 */
using System;
using UnityEngine;

[Serializable]
public class Cam : MonoBehaviour
{
    [NonSerialized]
    public static int OkCalibrage;

    [NonSerialized]
    public static int AffBtTire;

    [NonSerialized]
    public static Vector2 touchZ = new Vector2(0, 0);

    private float TpsCalli;

    private int OkConnect;

    private Vector2 touchZeroOld = new Vector2(0, 0);

    private Vector2 touchZeroRot = new Vector2(0, 0);

    private float RX;

    private float RY;

    public virtual void Start()
    {
        TpsCalli = 6.08F + Time.fixedTime;
    }

    public virtual void FixedUpdate()
    {
        // Re-arms calibration for a new TestSc 3 round.
        if (Bmenu.TestSc == 3 && Bmenu.RePlay == 5 && OkCalibrage == 4)
        {
            OkConnect   = 0;
            OkCalibrage = 0;
            RX          = 0;
            RY          = 0;
        }

        if (OkCalibrage == 0)
            if (Bmenu.TestSc == 0 || Bmenu.TestSc == 2 || Bmenu.TestSc == 3 && Bmenu.Connect >= 2)
            {
                // In TestSc 3, the first pass restarts the 6.08 second timer and clears the shared
                // tables once, guarded by OkConnect.
                if (Bmenu.TestSc == 3 && OkConnect == 0)
                {
                    TpsCalli    = 6.08F + Time.fixedTime;
                    OkConnect   = 1;
                    Bmenu.TabHScor = 0;
                    if (Bmenu.TestSc == 3)
                    {
                        Bmenu.LimitDuel += 4;
                        Bmenu.TabAcha    = 0;
                        Bmenu.TabBuy     = 0;
                    }
                }

                if (TpsCalli < Time.fixedTime)
                {
                    OkCalibrage    = 1;
                    // Gravity points along +z, the axis bubbles are launched on.
                    Physics.gravity = new Vector3(0, 0, 8.8F);
                    Tir.EtatPlayer = 0;
                    Bmenu.RePlay   = 0;
                }
            }
    }

    public virtual void Main()
    {
    }
}
