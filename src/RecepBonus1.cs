/*
 * Drives one level button of the menu from the shared Bmenu.TabNiv progress table, indexed by
 * NumNiv and NumCoul. Start sets the button's first look from that table. Update then runs small
 * state machines each frame: the selection ring and the central sphere blink for seven cycles
 * before an entry moves from 1 to 2, after which the ring stays lit. A click arrives as Clic set
 * to 1. It either selects the level, setting Bmenu.Niv and ScenCoul and starting the parent's exit
 * animation, or opens the buy window. The flow hinges on Bmenu fields shared with other objects,
 * such as AnimF and the open-panel flags.
 */
using UnityEngine;

public class RecepBonus1 : MonoBehaviour
{
    /// <summary>
    /// When 1 and Bmenu.Verouil is 0, a click opens the buy window instead of selecting the level.
    /// </summary>
    public int CadenaV = 0;
    /// <summary>
    /// Niveau 4 is left out of the solo menu logic and is only lit in duel mode at Niv 15; Niveau 1
    /// to 3 choose which unlock test a click uses.
    /// </summary>
    public int Niveau = 0;
    public int NumNiv = 0; //Numero d'index du Bonus pour menu (0,1,2,3,4)
    public int NumCoul = 0; // Numéro de couleur
    public GameObject SphereB; // Objet centrale du Receptbonus
    public GameObject SelecB; // anneau de selection
    public GameObject Halo;
    public GameObject HaloR;
    public Material MatBonus;
    public Material MatNeutre;
    public Material MatSelec;
    public Material MatFinaliz;
    public Material MatDeselec;
    /// <summary>
    /// Set to 1 to request a click; each handler resets it to 0, so one click is acted on in a
    /// single frame.
    /// </summary>
    public int Clic = 0;
    /// <summary>
    /// a and b are the blink phases of the ring and the sphere; c and d count completed blink
    /// cycles of each.
    /// </summary>
    private int a = 0;
    private int b = 0;
    /// <summary>
    /// c also takes 8 once the ring is steadily lit and 9 once HaloR is on; at 7 it stops the ring
    /// logic for NumNiv 1 and above.
    /// </summary>
    private int c = 0;
    private int d = 0;
    /// <summary>
    /// Tps and TpsA hold the Time.fixedTime of the next blink toggle; starting at 0 makes the first
    /// toggle immediate.
    /// </summary>
    private float Tps = 0; // temps avant changemant d'intensité
    private float TpsA = 0; // temps avant changemant d'intensité
    private int Pousse = 0; // le bPParent pousse le ReceptBon
    private int Selec = 0;

    // Use this for initialization
    public virtual void Start()
    {
        if (Bmenu.ModeJ == 1 && Niveau != 4)
        {
            // With NumNiv 0 the sphere and halo light from state 2; with any other NumNiv they
            // light from state 1.
            if (Bmenu.TabNiv[NumNiv][NumCoul][0] >= 2 && NumNiv == 0 || Bmenu.TabNiv[NumNiv][NumCoul][0] >= 1 && NumNiv > 0)
            {
                SphereB.GetComponent<Renderer>().material = MatBonus;
                Halo.GetComponent<Renderer>().enabled = true;
            }
            // When TabNiv[3][0][0] is 3, every solo button except Niveau 4 shows fully lit with
            // ring and HaloR, whatever its own entry, and the solo Update logic is skipped.
            if (Bmenu.TabNiv[3][0][0] == 3)
            {
                SphereB.GetComponent<Renderer>().material = MatBonus;
                SelecB.GetComponent<Renderer>().material = MatSelec;
                Halo.GetComponent<Renderer>().enabled = true;
                HaloR.GetComponent<Renderer>().enabled = true;
                transform.gameObject.GetComponent<Animation>().Play("ReceptFP02");
            }
        }
        // The second if is the body of the first, so these buttons light only in duel mode at
        // Bmenu.Niv 15: Niveau 2 with NumCoul 4 gets sphere and halo, and Niveau 4 gets ring and
        // HaloR.
        if (Bmenu.ModeJ == 2 && Bmenu.Niv == 15)
        if (Niveau == 2 && NumCoul == 4 || Niveau == 4)
        {
            if (Niveau == 2)
            {
                SphereB.GetComponent<Renderer>().material = MatBonus;
                Halo.GetComponent<Renderer>().enabled = true;
                transform.gameObject.GetComponent<Animation>().Play("ReceptFP02");
            }
            if (Niveau == 4)
            {
                SelecB.GetComponent<Renderer>().material = MatSelec;
                HaloR.GetComponent<Renderer>().enabled = true;
                transform.gameObject.GetComponent<Animation>().Play("ReceptFP02");
            }
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // MENU MODE SOLO
        if (Bmenu.ModeJ == 1 && Niveau != 4 && Bmenu.TabNiv[3][0][0] != 3)
        {
            // Precedence makes this (NumNiv 0 and TabNiv[1][0][0] >= 1) or (NumNiv >= 1 and own
            // entry >= 1 and c < 7), so c gates only the second case.
            if (Bmenu.TabNiv[1][0][0] >= 1 && NumNiv == 0 || Bmenu.TabNiv[NumNiv][NumCoul][0] >= 1 && NumNiv >= 1 && c < 7)
            {
                // Sélection des bonus Niv 1, uniquement Bo[1] au début
                if (Bmenu.TabNiv[1][0][0] == 1 && NumNiv == 0 || Bmenu.TabNiv[NumNiv][NumCoul][0] == 1 && NumNiv >= 1)
                {
                    // Toggles come 0.5 s apart and c rises only when the ring returns to MatSelec,
                    // so c reaches 7 on the fourteenth toggle, about 6.5 s after the first.
                    if (Tps < Time.fixedTime) // Changemant de lumière
                    {
                        if (a == 1)
                        {
                            a = 0;
                            c++;
                            SelecB.GetComponent<Renderer>().material = MatSelec;
                        }
                        else
                        {
                            a = 1;
                            SelecB.GetComponent<Renderer>().material = MatDeselec;
                        }
                        Tps = Time.fixedTime + 0.5f;
                        // Moving the entry from 1 to 2 ends this blinking branch and lets the
                        // steady-lit tests below take over.
                        if (c == 7) // Cliquable
                        {
                            if (Bmenu.TabNiv[1][0][0] == 1 && NumNiv == 0)
                                Bmenu.TabNiv[1][0][0] = 2;
                            if (Bmenu.TabNiv[NumNiv][NumCoul][0] == 1 && NumNiv >= 1)
                                Bmenu.TabNiv[NumNiv][NumCoul][0] = 2;
                        }
                    }
                }
                // The ring stays lit for state 2 while the next level's entry is still 0 (level 3
                // needs only state 2); c 8 arms the HaloR step below.
                if (Bmenu.TabNiv[1][0][0] == 2 && NumNiv == 0 && Bmenu.TabNiv[2][NumCoul][0] == 0 // Sélection des niveaux débloqués
                    || (Bmenu.TabNiv[2][NumCoul][0] == 2 && Bmenu.TabNiv[3][NumCoul][0] == 0 && NumNiv == 2
                    || Bmenu.TabNiv[3][NumCoul][0] == 2 && NumNiv == 3))
                {
                    SelecB.GetComponent<Renderer>().material = MatSelec;
                    c = 8;
                }
                // c is forced to 7, so for NumNiv 1 and above the c < 7 test fails and MatFinaliz
                // stays as last set.
                if (Bmenu.TabNiv[1][NumCoul][0] == 3 && NumNiv == 0 || Bmenu.TabNiv[NumNiv][NumCoul][0] == 3 && NumNiv >= 1) // Sélection des niveaux finalisés
                {
                    SelecB.GetComponent<Renderer>().material = MatFinaliz;
                    c = 7;
                }
            }
            // HaloR waits until Bmenu.AnimF is 3; c moves to 9 so this repeats only if c is set
            // back to 8.
            if (c == 8 && Bmenu.AnimF == 3) // Une fois le back du menu comptéé, allumage du halo
            {
                HaloR.GetComponent<Renderer>().enabled = true;
                c = 9;
            }
            // Only NumNiv 0 buttons blink their sphere, on the same 0.5 s timing; at d 7 the
            // sphere is left lit and the entry becomes 2, which ends the blinking.
            if (Bmenu.TabNiv[NumNiv][NumCoul][0] == 1 && NumNiv == 0)
            {
                if (TpsA < Time.fixedTime) // Changemant de lumière 2
                {
                    if (b == 1)
                    {
                        b = 0;
                        d++;
                        SphereB.GetComponent<Renderer>().material = MatBonus;
                        Halo.GetComponent<Renderer>().enabled = true;
                    }
                    else
                    {
                        b = 1;
                        SphereB.GetComponent<Renderer>().material = MatNeutre;
                        Halo.GetComponent<Renderer>().enabled = false;
                    }
                    TpsA = Time.fixedTime + 0.5f;
                    if (d == 7)
                    {
                        SphereB.GetComponent<Renderer>().material = MatBonus;
                        Halo.GetComponent<Renderer>().enabled = true;
                        Bmenu.TabNiv[NumNiv][NumCoul][0] = 2;
                    }
                }
            }
            // Clic is cleared first, so a click is consumed even when no branch below acts on it.
            if (Clic == 1)
                {
                    Clic = 0;
                    // Selectionne le niveau
                    if (Niveau == 1 && Bmenu.TabNiv[1][0][0] == 2 && Bmenu.TabNiv[2][NumCoul][0] == 0
                        || (Niveau == 2 && Bmenu.TabNiv[2][NumCoul][0] == 2 && Bmenu.TabNiv[3][NumCoul][0] == 0
                        || Niveau == 3 && Bmenu.TabNiv[3][NumCoul][0] == 2)
                    )
                        if (Bmenu.AnimF == 3 && Bmenu.TabHScor != 1 && Bmenu.TabManual != 1 && Bmenu.TabSave != 1 && Bmenu.TabBuy != 1)
                        {
                            // This is reached only for a level in state 2 whose next level is
                            // still 0 (or level 3 in state 2), with AnimF 3 and no panel flag at
                            // 1. ModeJ is 1 here, so the check reduces to CadenaV 0 or Verouil 1.
                            if (CadenaV == 0 && (Bmenu.ModeJ != 2 || Bmenu.Niv <= 3) || Bmenu.Verouil == 1) //test du cadenas
                            {
                                GetComponent<AudioSource>().pitch = 1.4f;
                                GetComponent<AudioSource>().Play();
                                Bmenu.ScenCoul = NumCoul;
                                // Press effect: the sphere moves back 0.05 on local z, the halo
                                // widens to 0.9 and the colour brightens by 0.2 per channel;
                                // Pousse lets the release block undo it.
                                Vector3 posB = SphereB.transform.localPosition;
                                posB.z = posB.z - 0.05f;
                                SphereB.transform.localPosition = posB;
                                Halo.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
                                Color coulB = SphereB.GetComponent<Renderer>().material.color;
                                coulB.r = coulB.r + 0.2f;
                                coulB.g = coulB.g + 0.2f;
                                coulB.b = coulB.b + 0.2f;
                                SphereB.GetComponent<Renderer>().material.color = coulB;
                                Pousse = 1;
                                // Niv becomes the highest started level, with level 1 read at
                                // colour 0 and the others at ScenCoul; for example entries 2, 1, 0
                                // for levels 1, 2, 3 give Niv 2.
                                if (Bmenu.TabNiv[1][0][0] >= 1)
                                {
                                    Bmenu.Niv = 1;
                                    if (Bmenu.TabNiv[2][Bmenu.ScenCoul][0] >= 1)
                                    {
                                        Bmenu.Niv = 2;
                                        if (Bmenu.TabNiv[3][Bmenu.ScenCoul][0] >= 1)
                                            Bmenu.Niv = 3;
                                    }
                                }
                        }
                        else // Ouvre fenetre Buy
                        {
                            GetComponent<AudioSource>().pitch = 1f;
                            GetComponent<AudioSource>().Play();
                            Bmenu.TabBuy = 1;
                        }
                    }
                    // This runs apart from the selection test, so a locked button opens the buy
                    // window on any click while Niv is above 0 and no panel is open.
                    if (CadenaV == 1 && Bmenu.Verouil == 0 && Bmenu.Niv > 0 && Bmenu.TabHScor == 0 && Bmenu.TabSave == 0 && Bmenu.TabManual == 0 && Bmenu.TabBuy == 0) // Ouvre fenetre Buy
                    {
                        GetComponent<AudioSource>().pitch = 1f;
                        GetComponent<AudioSource>().Play();
                        Bmenu.TabBuy = 1;
                    }

                    // Pousse goes back to 0 here, so this block runs once per selection.
                    if (Pousse == 1)
                    {
                        Pousse = 0;
                        // This runs in the same frame as the press, so the sphere's z and colour
                        // return to their values and the halo ends at 0.783 whatever its earlier
                        // scale.
                        GetComponent<AudioSource>().pitch = 0.18f;
                        GetComponent<AudioSource>().Play();
                        Vector3 posF = SphereB.transform.localPosition;
                        posF.z = posF.z + 0.05f;
                        SphereB.transform.localPosition = posF;
                        Halo.transform.localScale = new Vector3(0.783f,0.783f,0.783f);
                        Color coulF = SphereB.GetComponent<Renderer>().material.color;
                        coulF.r = coulF.r - 0.2f;
                        coulF.g = coulF.g - 0.2f;
                        coulF.b = coulF.b - 0.2f;
                        SphereB.GetComponent<Renderer>().material.color = coulF;
                        transform.parent.gameObject.GetComponent<Animation>().Play("RecepBoFin");
                        // While AnimF stays 4, the AnimF == 3 test fails, so later clicks cannot
                        // select another level.
                        Bmenu.AnimF = 4;
                    }
            }
        }
        // MENU MODE DUEL
        if (Bmenu.ModeJ == 2 && Bmenu.Verouil == 0 && Bmenu.Niv > 3 && Clic == 1)
        {
            Clic = 0;
            GetComponent<AudioSource>().pitch = 1f;
            GetComponent<AudioSource>().Play();
            Bmenu.TabBuy = 1; // Ouvre menu buy
        }
    }
}
