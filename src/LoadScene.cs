/*
 * Ends a round and starts the next scene. Start plays an intro animation chosen by ModeJ. DepBonus
 * steps Bmenu.AnimF through 1, 2 and 3, with optional waits between steps. PlayZicu plays a sound
 * whose pitch and volume ramp one way until DepBonus sets DepFin, and the other way after that.
 * FinBonus picks the next part number, resets the shared Tir and Bmenu round state, and loads the
 * game scene for ModeJ, or the menu when RetourM is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class LoadScene : MonoBehaviour
{
    private float Ppitch;

    private int DepFin;

    private float Vvol;

    /// <summary>
    /// The PlayZicu ramp starts at pitch 0.15 and volume 0.4.
    /// </summary>
    public LoadScene()
    {
        Ppitch = 0.15F;
        Vvol   = 0.4F;
    }

    public virtual void Start()
    {
        if (Bmenu.ModeJ == 1) GetComponent<Animation>().Play("RecepBoDep");
        if (Bmenu.ModeJ == 2) GetComponent<Animation>().Play("RecepBoDep02");
    }

    public virtual void FinBonus()
    {
        if (Bmenu.RetourM == 0)
            if (Bmenu.ModeJ == 1)
            {
                // The part number is a level base plus a per-level counter, which Fin 3 leaves
                // unchanged. At level 2 with a counter of 4, the counter becomes 5 and NumPart
                // becomes 81.
                if (Bmenu.Niv <= 1)
                {
                    if (Bmenu.Fin != 3) ++Tir.NumPartNiv1;
                    Tir.NumPart = 20 + Tir.NumPartNiv1;
                }

                if (Bmenu.Niv == 2)
                {
                    if (Bmenu.Fin != 3) Tir.NumPartNiv2++;
                    Tir.NumPart = 76 + Tir.NumPartNiv2;
                }

                if (Bmenu.Niv == 3)
                {
                    if (Bmenu.Fin != 3) Tir.NumPartNiv3++;
                    Tir.NumPart = 125 + Tir.NumPartNiv3;
                }
            }

        // These are static fields, which survive a scene load, so every round value is reset here
        // before loading; PTBBlanc and PTBNoir go back to the thresholds that Bulle raises.
        Tir.NbCoul     = 7;
        Tir.ScorCoup   = 0;
        Tir.Coul       = -1;
        Tir.exploz     = -1;
        Bmenu.WinLose  = 0;
        Bmenu.TpsBonus = 0;
        Bmenu.NbVoyantEtein       = 0;
        Bmenu.NbVoyantAllum       = 0;
        Bmenu.TpsLose  = 1;
        Bmenu.TropBill = 0;
        Bmenu.PTBBlanc = 150;
        Bmenu.PTBNoir  = 40;
        Tir.MultiScore  = 0;
        Tir.MultiUni    = 0;
        Tir.MultiDix    = 0;
        Tir.MultiCent   = 0;
        Tir.MMultiUni   = 0;
        Tir.MMultiDix   = 0;
        Tir.MMultiCent  = 0;
        Tir.Multi       = 0;
        Bmenu.Crono       = 0;
        Bmenu.CronoUni    = 0;
        Bmenu.CronoDix    = 0;
        Bmenu.CronoCent   = 0;
        Bmenu.ScorUni     = 0;
        Bmenu.ScorDix     = 0;
        Bmenu.ScorCent    = 0;
        Bmenu.ScorMille   = 0;
        Bmenu.ScorDixMil  = 0;
        Bmenu.ScorCentMil   = 0;
        Bmenu.ScorMilMil    = 0;
        Bmenu.ScorBonusUni  = 0;
        Bmenu.ScorBonusDix  = 0;
        Bmenu.ScorBonusCent = 0;
        Bmenu.ScorBonusMille  = 0;
        Bmenu.ScorBonusDixMil = 0;
        Bmenu.ScorBonusCentMil  = 0;
        Bmenu.ScorBonusMilMil   = 0;
        Bmenu.ScorGamUni        = 0;
        Bmenu.ScorGamDix        = 0;
        Bmenu.ScorGamCent       = 0;
        Bmenu.ScorGamMille      = 0;
        Bmenu.ScorGamDixMil     = 0;
        Bmenu.ScorGamCentMil    = 0;
        Bmenu.ScorGamMilMil     = 0;
        Bmenu.ScorGamDixMilM    = 0;
        Bmenu.ScorGamNewUni     = 0;
        Bmenu.ScorGamNewDix     = 0;
        Bmenu.ScorGamNewCent    = 0;
        Bmenu.ScorGamNewMille   = 0;
        Bmenu.ScorGamNewDixMil  = 0;
        Bmenu.ScorGamNewCentMil = 0;
        Bmenu.ScorGamNewMilMil  = 0;
        Bmenu.ScorGamNewDixMilM = 0;
        // This is a fresh array of seven colour counts, which BulleEmett and Colli index by
        // colour.
        Tir.NbBul      = new int[7];
        Tir.DerCoul    = -1;
        Bmenu.Pret     = 0;
        Bmenu.AnimF    = 0;
        Bmenu.Fin      = 0;
        Bmenu.BtHighSc = 0;
        Bmenu.TpsBonus = 0;
        Bmenu.TpsBonusB = 0;
        Bmenu.ScoreColor = 0;
        if (Bmenu.RetourM == 0)
        {
            if (Bmenu.ModeJ == 1)
            {
                Bmenu.TestSc = 0;
                Bmenu.DepPart       = 1;
                SceneManager.LoadScene("Bubulle");
            }

            if (Bmenu.ModeJ == 2)
            {
                Bmenu.TestSc = 2;
                Bmenu.DepPart = 1;
                Bmenu.exposure  = 0;
                // ModeJ 2 always uses part 170.
                Tir.NumPart        = 170;
                SceneManager.LoadScene("BubulleCrono");
            }
        }
        else
        {
            // Returning to the menu clears the level, slot and mode state before MenuX loads.
            Bmenu.NamPart       = -1;
            Bmenu.Niv           = 0;
            Bmenu.RetourM       = 0;
            Bmenu.TestSc       = -1;
            Bmenu.DepPart      = 0;
            Bmenu.BBt        = 0;
            Bmenu.TabManuelMode = 50;
            SceneManager.LoadScene("MenuX");
        }
    }

    public virtual IEnumerator DepBonus()
    {
        Bmenu.AnimF = 1;
        // This waits only when Fin is 2; otherwise AnimF moves on in the same frame.
        if (Bmenu.Fin == 2) yield return new WaitForSeconds(3);
        Bmenu.AnimF = 2;
        if (Bmenu.DepPart == 1) yield return new WaitForSeconds(2);
        // DepFin flips the direction of the PlayZicu ramp.
        DepFin      = 1;
        Bmenu.AnimF = 3;
    }

    public virtual void PlayZicu()
    {
        GetComponent<AudioSource>().volume = Vvol;
        GetComponent<AudioSource>().pitch  = Ppitch;
        GetComponent<AudioSource>().Play();
        // Each call plays first and then steps: from 0.15 and 0.4, the third call plays at pitch
        // 0.27 and volume 0.34.
        if (DepFin == 0)
        {
            Ppitch += 0.06F;
            Vvol   -= 0.03F;
        }
        else
        {
            Ppitch -= 0.06F;
            Vvol   += 0.03F;
        }
    }

    public virtual void FaidNoir()
    {
        // Only a level above 0 with no return to the menu sets Faid.
        if (Bmenu.Niv > 0 && Bmenu.RetourM == 0) Bmenu.Faid = 1;
    }

    public virtual void AffCibll()
    {
        // Moves AffCible from 0 to 1 or from 2 to 3; other values stay as they are.
        if (Bmenu.AffCible == 0) Bmenu.AffCible = 1;
        if (Bmenu.AffCible == 2) Bmenu.AffCible = 3;
    }

    public virtual void Main()
    {
    }
}
