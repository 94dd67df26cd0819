/*
 * Opens menu panels when their Bmenu request flags are set, and records in Bmenu.CachBt which
 * panel owns the buttons; AffBouton reads that value. Start hides the option, manual, high score
 * and load/save panels and resets CachBt to 0. Update only turns panels on.
 */
using UnityEngine;

public class AffCanvas : MonoBehaviour
{

	public GameObject CanvasOp;
	public GameObject CanvasManuel;
	public GameObject CanvasAchat;
	public GameObject CanvasHSc;
	public GameObject CanvasLoadSav;
	public GameObject CanvasWin;

	public virtual void Start()
	{
		CanvasOp.SetActive(false);
		CanvasManuel.SetActive(false);
		CanvasHSc.SetActive(false);
		CanvasLoadSav.SetActive(false);
		Bmenu.CachBt = 0;
	}

	public virtual void Update()
	{
		if (Bmenu.TabQuit == 1)
		{
			CanvasWin.SetActive(true);
		}
		if (Bmenu.TabVol == 1)
		{
			CanvasOp.SetActive(true);
		}
		if (Bmenu.TabManual == 1)
		{
			CanvasManuel.SetActive(true);
			Bmenu.CachBt = 3;
		}
		if (Bmenu.Verouil == 1)
		{
			GameObject.Destroy(CanvasAchat.gameObject);
		}
		if (Bmenu.TabHScor == 1)
		{
			CanvasHSc.SetActive(true);
			Bmenu.CachBt = 2;
		}
		// Load and save share CanvasLoadSav. TestSc -1 admits the load request and TestSc 1 the
		// save request, and only saving sets CachBt to 1.
		if (Bmenu.TabLoad == 1 && Bmenu.TestSc == -1)
		{
			CanvasLoadSav.SetActive(true);
		}
		if (Bmenu.TabSave == 1 && Bmenu.TestSc == 1)
		{
			CanvasLoadSav.SetActive(true);
			Bmenu.CachBt = 1;
		}
		if (Bmenu.TestSc == 1 && Bmenu.AnimF == 3)
		{
			// The win panel opens in ModeJ 1 when TabNiv[3][0][0] equals 3, or in ModeJ 2 at level
			// 15.
			if ((Bmenu.ModeJ == 1 && Bmenu.TabNiv[3][0][0] == 3) || (Bmenu.ModeJ == 2 && Bmenu.Niv == 15))
			{
				CanvasWin.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
