/*
 * Toggles the main menu buttons every frame from shared static state in Bmenu. No button shows
 * until Bmenu.AnimF equals 3. After that, CachBt values 1, 2 and 3 each hide a different group of
 * buttons, so the save, high score and manual panels keep only the buttons tied to them.
 */
using UnityEngine;

public class AffBouton : MonoBehaviour
{

	public GameObject BtDif;
	public GameObject BtOp;
	public GameObject BtManuel;
	public GameObject BtHSc;
	public GameObject BtSav;
	public GameObject BtCancel;
	public GameObject BtMenu;
	public GameObject BtPlay;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (((Bmenu.AnimF != 3 || Bmenu.CachBt == 1) || Bmenu.CachBt == 2) || Bmenu.CachBt == 3)
		{
			BtDif.SetActive(false);
			BtOp.SetActive(false);
			BtMenu.SetActive(false);
		}
		else
		{
			BtDif.SetActive(true);
			BtOp.SetActive(true);
			BtMenu.SetActive(true);
		}
		// Save shows when the current score beats the value stored under NamPart + "ScoreGame", or
		// while CachBt is 1. It hides whenever Bmenu.BtSav is 1. Example: ScorGame 120 against a
		// stored 100, with CachBt 0, shows it.
		if (((Bmenu.AnimF != 3 || (Bmenu.ScorGame <= PlayerPrefs.GetInt(Bmenu.NamPart + "ScoreGame") && Bmenu.CachBt != 1)) || Bmenu.BtSav == 1) || Bmenu.CachBt == 2 || Bmenu.CachBt == 3)
		{
			BtSav.SetActive(false);
		}
		else
		{
			BtSav.SetActive(true);
		}
		if (Bmenu.AnimF != 3 || Bmenu.CachBt != 1 || Bmenu.CachBt == 2 || Bmenu.CachBt == 3)
		{
			BtCancel.SetActive(false);
		}
		else
		{
			BtCancel.SetActive(true);
		}
		// Play hides in ModeJ 1 at any level but 0. In ModeJ 2 it hides at level 15, or above
		// level 3 while Verouil is 0. Example: ModeJ 2, Niv 4 hides it with Verouil 0 and shows it
		// with Verouil 1.
		if ((Bmenu.AnimF != 3 || (Bmenu.Niv != 0 && Bmenu.ModeJ == 1) || ((Bmenu.Verouil == 0 && Bmenu.Niv > 3 || Bmenu.Niv == 15) && Bmenu.ModeJ == 2) || ((Bmenu.CachBt == 1 || Bmenu.CachBt == 2) || Bmenu.CachBt == 3)))
		{
			BtPlay.SetActive(false);
		}
		else
		{
			BtPlay.SetActive(true);
		}
		if (Bmenu.AnimF != 3 || Bmenu.CachBt == 1 || Bmenu.CachBt == 3)
		{
			BtHSc.SetActive(false);
		}
		else
		{
			BtHSc.SetActive(true);
		}
		if (Bmenu.AnimF != 3 || Bmenu.CachBt == 1 || Bmenu.CachBt == 2)
		{
			BtManuel.SetActive(false);
		}
		else
		{
			BtManuel.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
