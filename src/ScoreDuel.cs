/*
 * Shows or hides cq each frame. In TestSc 3 it follows the player states, or, when System is
 * nonzero, a calibration step. In TestSc 0 or 2 it shows cq whenever WinLose is nonzero.
 */
using UnityEngine;

public class ScoreDuel : MonoBehaviour
{
    public GameObject cq;
    public int System = 0;

    // Update is called once per frame
    public virtual void Update()
    {
        if (Bmenu.TestSc == 3 )
        {
            if (System == 0)
            {
                if (Tir.EtatPlayer == 1)
                    cq.SetActive(true);
                if (Tir.EtatPlayer >= 3 && Tir.EtatAdv >= 3)
                    cq.SetActive(false);
            }
            // System goes from 1 to 2 when cq is shown for calibration and back to 1 once
            // OkCalibrage reaches 3.
            if (Bmenu.Connect == 2 && Cam.OkCalibrage == 0 && System == 1)
                {
                cq.SetActive(true);
                System = 2;
            }
            if (Cam.OkCalibrage == 3 && System == 2)
                {
                cq.SetActive(false);
                System = 1;
            }
            
        } 
        if (Bmenu.TestSc == 0 || Bmenu.TestSc == 2 )
            if (Bmenu.WinLose != 0)
                cq.SetActive(true);           
    }
}
