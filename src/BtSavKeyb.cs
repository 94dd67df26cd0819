/*
 * Runs one save-slot button. Start hides buttons beyond the stored save count plus one. BtSaveKb
 * starts save mode for this slot through Bmenu statics. Update then copies keyboard text into the
 * slot field until that text reads "enregistrement", which hands the slot number and name to Bmenu
 * and ends save mode.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BtSavKeyb : MonoBehaviour
{
    public Text TextKeyb;

    public InputField TextSav;

    public int Bt;

    private Image ImageBt;

    private int EtapeSav;

    private int NbPartSav;

    public virtual void Start()
    {
        if (Bmenu.ModeJ == 1) NbPartSav = PlayerPrefs.GetInt("NbPartSav");
        if (Bmenu.ModeJ == 2)
        {
            // A zero from PlayerPrefs, including a missing key, falls back to 14.
            if (PlayerPrefs.GetInt("NbPartSavPsyko") != 0)
                NbPartSav = PlayerPrefs.GetInt("NbPartSavPsyko");
            else
                NbPartSav = 14;
        }

        // With a count of 3, buttons with Bt up to 4 keep their image.
        if (Bt > NbPartSav + 1)
        {
            ImageBt = (Image)GetComponent(typeof(Image));
            ImageBt.enabled = false;
        }
    }

    public virtual void Update()
    {
        if (Bmenu.BtSav == 1)
        {
            // EtapeSav tracks save mode per button: 0 = not started, 1 = hidden and field cleared, 2 =
            // stored name loaded.
            if (EtapeSav == 0)
            {
                // The image is fetched here because Start only fetched it for hidden buttons.
                ImageBt = (Image)GetComponent(typeof(Image));
                ImageBt.enabled = false;
                TextSav.text = string.Empty;
                EtapeSav = 1;
            }

            if (Bt == Bmenu.BBt && Bmenu.BtSav == 1)
            {
                if (EtapeSav == 1)
                {
                    // This runs once per session; the key is built from Bt and "Name".
                    TextSav.text = TextKeyb.text = PlayerPrefs.GetString(RuntimeServices.op_Addition(Bt, "Name"));
                    EtapeSav = 2;
                }

                if (TextKeyb.text != "enregistrement")
                    TextSav.text = TextKeyb.text;
                else
                {
                    ImageBt.enabled = true;
                    Bmenu.NamePart = TextSav.text;
                    Bmenu.NamPart = Bt;
                    Bmenu.BtSav = 0;
                    TextKeyb.text = string.Empty;
                }
            }
        }

        // Every button that joined the session shows its image again, unless Start hid it, and
        // resets its stage so the next session clears the field again.
        if (EtapeSav >= 1 && Bmenu.BtSav == 0 && Bt <= NbPartSav + 1)
        {
            ImageBt = (Image)GetComponent(typeof(Image));
            ImageBt.enabled = true;
            EtapeSav = 0;
        }
    }

    public virtual void BtSaveKb()
    {
        Bmenu.BtSav = 1;
        Bmenu.BBt = Bt;
    }

    public virtual void Main()
    {
    }
}
