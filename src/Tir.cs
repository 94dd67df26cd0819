/*
 * Runs a color-matching shooting game. Update picks a random color that still has bubbles. On
 * input, Tire raycasts from this object toward Viz and acts on the tag it hits. Converting a
 * bubble hands off to the Exploz coroutine, which uses Multipli to update the combo multiplier and
 * Scor to turn the shot's bubble count into points. The public static fields hold the per-color
 * counts, multiplier digits and match state, and the class reads and writes the Bmenu and Cam
 * statics alongside them. FinLose clears every tagged bubble when a round or match ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tir : MonoBehaviour
{
	[System.NonSerialized]
	public static Material Mat;
	[System.NonSerialized]
	public static int Coul = -1;
	[System.NonSerialized]
	public static int exploz = -1;
	[System.NonSerialized]
	public static int NbCoul = 7;
	[System.NonSerialized]
	public static int DerCoul = -1;
	[System.NonSerialized]
	public static int ScorCoup;
	[System.NonSerialized]
	public static int[] NbBul = new int[7];
	[System.NonSerialized]
	public static int[] NbBulB = new int[7]{1,1,1,1,1,1,1};
	[System.NonSerialized]
	public static int[] NbBulAdv = new int[7]{1,1,1,1,1,1,1};
	[System.NonSerialized]
	public static int[] VoyColli = new int[7];
	/// <summary>
	/// MultiUni and MultiDix are the units and tens of Multi, carried at 10 by Multipli.
	/// </summary>
	[System.NonSerialized]
	public static int MultiUni;
	[System.NonSerialized]
	public static int MultiDix;
	[System.NonSerialized]
	public static int MultiCent;
	[System.NonSerialized]
	public static int MMultiUni;
	[System.NonSerialized]
	public static int MMultiDix;
	[System.NonSerialized]
	public static int MMultiCent;
	[System.NonSerialized]
	public static int Multi;
	/// <summary>
	/// Combo meter, capped at 30 and drained in Update in mode 3.
	/// </summary>
	[System.NonSerialized]
	public static float MultiScore;
	[System.NonSerialized]
	public static float MultiScrol;
	[System.NonSerialized]
	public static float MultiScrolAdv;
	/// <summary>
	/// Time.fixedTime until which MultiScrol is held at 1.25.
	/// </summary>
	[System.NonSerialized]
	public static float DbitPlus;
	[System.NonSerialized]
	public static float EtatPlayer;
	[System.NonSerialized]
	public static float EtatAdv;
	[System.NonSerialized]
	public static int modifNbCoul;
	[System.NonSerialized]
	public static int NumPartNiv1;
	/// <summary>
	/// Bubbles whose NumDep is above this are destroyed by DepPlacement.
	/// </summary>
	[System.NonSerialized]
	public static int NumPart = 174;
	[System.NonSerialized]
	public static int NumPartNiv2;
	[System.NonSerialized]
	public static int NumPartNiv3;
	[System.NonSerialized]
	public static int ReMenu;
	[System.NonSerialized]
	public static int BestMulti;
	private float ScrolTDel;
	private GameObject[] DerBills;
	private GameObject LazerTir;
	private GameObject BulleSelec;
	private GameObject ExplozFin;
	private RaycastHit TirR;
	private int Col;
	private float TpsTir;
	private int Bonus;
	private int CoulB = -1;
	private int Num;
	private int Dep;
	private float R;
	private float G;
	private float B;
	/// <summary>
	/// Target tint per color index, in the same order as matBul and prefabLazer.
	/// </summary>
	private Color[] VizRGB = new Color[7]{new Color(0.1f,0.1f,1,1),new Color(1,1,0,1),new Color(1,0.5f,0,1),new Color(1,0,0,1),new Color(1,0.36f,1,1),new Color(0,1,1,1),new Color(0.1f,1,0.1f,1)};
	/// <summary>
	/// NbCoul as of the last Scor, so Exploz can tell whether a color has disappeared since then.
	/// </summary>
	private int NbCoulOld = 7;
	/// <summary>
	/// 1 while the game is paused by shooting the receiver in mode 2.
	/// </summary>
	private int PauseB;
	public GameObject prefabColliB;
	public GameObject prefabColliT;
	public GameObject Viz;
	public Material[] matBul;
	public GameObject prefabExploz;
	public GameObject[] prefabExplozBul;
	public GameObject[] prefabLazer;
	public GameObject prefabMulti;
	public GameObject Cible;
	public Transform cam;
	private Quaternion CamRota = default(Quaternion);

	public virtual void Start()
	{
		// Statics outlive a scene reload, so they are reset here.
		NbCoul = 7;
		Coul = -1;
		exploz = -1;
		NbBul = new int[7];
	}

	public virtual void Update()
	{
		// Places the bubbles once before calibration. DepPlacement sets Dep to 1, which stops
		// repeats.
		if (Cam.OkCalibrage == 0 && Dep == 0)
		{
			DepPlacement();
		}
		CamRota = cam.transform.rotation;
		if (Bmenu.Fin == 0 && Cam.OkCalibrage == 1)
		{
			// Loss check. In mode 0 it fires when the clock reaches 0 or the voyant counts and
			// TpsLose meet. In modes 2 and up it fires when TropBill is 1 or NbBilleAdv is 0. Fin
			// 4 marks the loss until FinLose turns it into 3.
			if ((Bmenu.TestSc == 0 && (Bmenu.Crono <= 0 || (Bmenu.NbVoyantEtein == 0 && Bmenu.NbVoyantAllum != 0 && Bmenu.TpsLose < 0))) || (Bmenu.TestSc >= 2 && (Bmenu.TropBill == 1 || Bmenu.NbBilleAdv == 0)))
			{
				if (Bmenu.TestSc == 3)
				{
					EtatPlayer = -1;
				}
				else
				{
					Bmenu.WinLose = -1;
					Bmenu.AffCible = 3;
				}
				Bmenu.Score = 0;
				Bmenu.ScoreCoup = 0;
				Bmenu.Crono = 0;
				MultiScore = 0;
				Bmenu.ScoreGam = Bmenu.ScorGame;
				Bmenu.Fin = 4;
				StartCoroutine(FinLose());
			}
			// Win check: the clock is full in mode 2, or in mode 3 the player has no bubbles left
			// or the opponent's state is -1.
			if ((Bmenu.MaxCrono <= Bmenu.Crono && Bmenu.TestSc == 2) || ((Bmenu.NbBille == 0 || EtatAdv == (-1)) && Bmenu.TestSc == 3))
			{
				if (Bmenu.TestSc == 3)
				{
					EtatPlayer = 1;
				}
				if (Bmenu.TestSc == 2)
				{
					Bmenu.WinLose = 1;
					Bmenu.AffCible = 3;
				}
				Bmenu.Fin = 1;
				Multipli();
				StartCoroutine(Scor());
				StartCoroutine(FinLose());
			}
		}
		if (Bmenu.TestSc == 3)
		{
			// RePlay 1 re-places the bubbles, then moves to 2 so this runs once.
			if (Bmenu.RePlay == 1)
			{
				ScorCoup = 0;
				DepPlacement();
				Bmenu.RePlay = 2;
			}
			// Resets the round state for a rematch. Setting EtatPlayer to 3 stops the reset from
			// repeating.
			if (Bmenu.RePlay == 4 && EtatPlayer == 2)
			{
				ScrolTDel = 0;
				MultiScore = 0;
				MultiUni = 0;
				MultiDix = 0;
				Multi = 0;
				NbCoul = 7;
				EtatPlayer = 3;
				exploz = -1;
				Coul = -1;
				modifNbCoul = 0;
				NbBulB = new int[7]{1,1,1,1,1,1,1};
				NbBulAdv = new int[7]{1,1,1,1,1,1,1};
				BestMulti = 0;
			}
			// ReMenu 2 makes FinLose skip its waits and clear the board without going back to
			// calibration.
			if (ReMenu == 1 || ((EtatPlayer == 6 || EtatAdv == 6) && Bmenu.RePlay > 0))
			{
				ReMenu = 2;
				StartCoroutine(FinLose());
			}
			// The drain rate ScrolTDel grows by 0.1 per second up to about 0.5, and jumps to 2
			// once the game has ended. A full meter of 30 at 0.5 per second empties in 60 s, and
			// MultiScrol is the meter over 30: 15 gives 0.5.
			if (!((MultiScore <= 30)))
			{
				MultiScore = 30;
			}
			if (Bmenu.Fin != 0 && !((MultiScore <= 0)))
			{
				ScrolTDel = 2;
			}
			if (!((ScrolTDel >= 0.5f)))
			{
				ScrolTDel += (0.1f * Time.deltaTime * 1);
			}
			MultiScore -= (ScrolTDel * Time.deltaTime * 1);
			if (!((MultiScore >= 0)))
			{
				MultiScore = 0;
				ScrolTDel = 0;
			}
			if (!((DbitPlus <= Time.fixedTime)))
			{
				MultiScrol = 1.25f;
			}
			else
			{
				MultiScrol = (MultiScore / 30);
			}
		}
		// Exploz sets exploz to -2 before its first wait, so it starts only once.
		if (exploz == 1)
		{
			StartCoroutine(Exploz());
		}
		// Retries random colors until one has bubbles. If NbCoul is 0 or every count is 0, Coul
		// becomes 7, which ends the loop.
		if (exploz == (-1) && Coul == (-1) && Bmenu.Fin == 0)
		{
			while (Coul == (-1))
			{
				Col = UnityEngine.Random.Range(0, 7);
				if (NbBul[Col] > 0)
				{
					Mat = matBul[Col];
					Coul = Col;
					LazerTir = prefabLazer[Col];
					ExplozFin = prefabExplozBul[Col];
					Cible.transform.GetComponent<Renderer>().material.color = VizRGB[Col];
					exploz = 0;
					// The first pick with AffCible 0 hides the target by zeroing its alpha.
					if (Bmenu.AffCible == 0)
					{
						Color cibleColor = Cible.transform.GetComponent<Renderer>().material.color;
						cibleColor.a = 0;
						Cible.transform.GetComponent<Renderer>().material.color = cibleColor;
						Bmenu.AffCible = 1;
					}
				}
				if (NbCoul == 0 || (NbBul[0] == 0 && NbBul[1] == 0 && NbBul[2] == 0 && NbBul[3] == 0 && NbBul[4] == 0 && NbBul[5] == 0 && NbBul[6] == 0))
				{
					Coul = 7;
				}
			}
		}
		// The exploz == 0 test binds only to the mouse and delete branch. Tire checks exploz
		// itself.
		if ((Input.GetMouseButton(0) || Input.GetKeyDown("delete")) && (exploz == 0 && Bmenu.TabPc == 2) || (Input.touchCount == 2 && Bmenu.TabPc == 3) || (Input.GetButtonDown("Fire1") && Bmenu.TabPc == 0))
		{
			Tire();
		}
	}

	public virtual void Tire()
	{
		// Fires only when ready, calibrated, and past the TpsTir cooldown.
		if (UnityEngine.Physics.Raycast(this.transform.position, Viz.transform.position - this.transform.position, out TirR) && exploz == 0 && Cam.OkCalibrage == 1 && !((TpsTir > Time.fixedTime)))
		{
			// In mode 2 during play, shooting the receiver toggles Time.timeScale between 0 and 1.
			// When it pauses, PauseB 1 skips the block below.
			if ((TirR.collider.transform.tag == "Recepteur" && Bmenu.TestSc == 2 && Bmenu.WinLose == 0))
			{
				Instantiate(LazerTir, new Vector3(this.transform.position.x + 1,this.transform.position.y,this.transform.position.z), CamRota);
				Instantiate(LazerTir, new Vector3(this.transform.position.x - 1,this.transform.position.y,this.transform.position.z), CamRota);
				Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
				this.GetComponent<AudioSource>().Play();
				if (PauseB == 0)
				{
					TpsTir = Time.fixedTime;
					Time.timeScale = 0;
					PauseB = 1;
				}
				else
				{
					Time.timeScale = 1;
					PauseB = 0;
				}
			}
			if (PauseB == 0)
			{
				// 0.5 s cooldown before the next shot.
				TpsTir = Time.fixedTime + 0.5f;
				Instantiate(LazerTir, new Vector3(this.transform.position.x + 1,this.transform.position.y,this.transform.position.z), CamRota);
				Instantiate(LazerTir, new Vector3(this.transform.position.x - 1,this.transform.position.y,this.transform.position.z), CamRota);
				// Shooting the receiver with one color or none left ends the round. With one
				// color, its remaining bubbles explode and each adds to ScorCoup.
				if ((TirR.collider.transform.tag == "Recepteur" && NbCoul <= 1 && Bmenu.Fin == 0))
				{
					Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
					this.GetComponent<AudioSource>().Play();
					Bmenu.Fin = 1;
					if (NbCoul == 1)
					{
						DerBills = GameObject.FindGameObjectsWithTag("Bulle" + Coul);
						{
							int index = 0;
							GameObject[] bills = DerBills;
							for ( ; index < bills.Length; index++)
							{
								GameObject ua = bills[index];
								{
									Instantiate(ExplozFin, ua.transform.position, new Quaternion(0,0,0,0));
									ScorCoup++;
									Destroy(ua);
								}
							}
						}
					}
					if (Bmenu.TestSc == 0)
					{
						Bmenu.WinLose = 1;
						Bmenu.AffCible = 3;
						Bmenu.Fin = 1;
					}
					Bmenu.NbBille = 0;
					NbBul[Coul] = 0;
					NbCoul = 0;
					Multipli();
					StartCoroutine(Scor());
					if ((Bmenu.TestSc == 3))
					{
						EtatPlayer = 1;
						StartCoroutine(FinLose());
					}
				}
				// Shooting a bubble of another color converts it. Its old color's count drops by
				// one and Coul's rises by one, it gets Coul's tag, and exploz 1 hands over to
				// Exploz.
				if (TirR.collider.transform.tag == "Bulle0" || TirR.collider.transform.tag == "Bulle1" || TirR.collider.transform.tag == "Bulle2" || TirR.collider.transform.tag == "Bulle3" || TirR.collider.transform.tag == "Bulle4" || TirR.collider.transform.tag == "Bulle5" || TirR.collider.transform.tag == "Bulle6")
				{
					if ((((Bulle)TirR.collider.gameObject.GetComponent(typeof(Bulle))).Couleur != Coul && NbCoul > 1))
					{
						Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
						Instantiate(ExplozFin, Viz.transform.position, new Quaternion(0,0,0,0));
						BulleSelec = TirR.collider.gameObject;
						NbBul[Coul] = NbBul[Coul] + 1;
						NbBul[((Bulle)BulleSelec.GetComponent(typeof(Bulle))).Couleur] = NbBul[((Bulle)BulleSelec.GetComponent(typeof(Bulle))).Couleur] - 1;
						Instantiate(prefabExplozBul[((Bulle)BulleSelec.GetComponent(typeof(Bulle))).Couleur], BulleSelec.transform.position, new Quaternion(0,0,0,0));
						((Bulle)BulleSelec.GetComponent(typeof(Bulle))).Couleur = Coul;
						BulleSelec.tag = "Bulle" + Coul;
						((Bulle)BulleSelec.GetComponent(typeof(Bulle))).Active = 2;
						Instantiate(prefabColliT, BulleSelec.transform.position, new Quaternion(0,0,0,0));
						((Bulle)BulleSelec.GetComponent(typeof(Bulle))).enabled = true;
						ScorCoup++;
						exploz = 1;
					}
				}
				// The Bulle7 bubble clears every bubble of the current color, and NbBul[Coul]
				// drops by that count. In mode 3, each full three add 0.2 s to DbitPlus by integer
				// division: 7 bubbles give 2 × 0.2 = 0.4 s, extending the current end or starting
				// from now.
				if (TirR.collider.transform.tag == "Bulle7")
				{
					Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
					Instantiate(prefabExplozBul[7], Viz.transform.position, new Quaternion(0,0,0,0));
					DerBills = GameObject.FindGameObjectsWithTag("Bulle" + Coul);
					{
						int index = 0;
						GameObject[] bills = DerBills;
						for ( ; index < bills.Length; index++)
						{
							GameObject ub = bills[index];
							{
								ScorCoup++;
								Instantiate(ExplozFin, ub.transform.position, new Quaternion(0,0,0,0));
								Destroy(ub);
							}
						}
					}
					Instantiate(ExplozFin, TirR.collider.gameObject.transform.position, new Quaternion(0,0,0,0));
					Destroy(TirR.collider.gameObject);
					NbBul[Coul] = NbBul[Coul] - ScorCoup;
					if ((Bmenu.TestSc == 3))
					{
						if (!((DbitPlus <= Time.fixedTime)))
						{
							DbitPlus += ((ScorCoup / 3) * 0.2f);
						}
						else
						{
							DbitPlus = Time.fixedTime + ((ScorCoup / 3) * 0.2f);
						}
					}
					Multipli();
					StartCoroutine(Scor());
					// With colors left a new color is picked. Otherwise the same color stays
					// ready.
					if ((NbCoul > 1))
					{
						Coul = (-1);
						exploz = (-1);
					}
					else
					{
						exploz = 0;
					}
				}
				// A Bulle8 hit spawns prefabColliB and sets ScorCoup to 7 with Bonus 1, so Exploz
				// skips the count deduction.
				if ((TirR.collider.transform.tag == "Bulle8"))
				{
					((BulleB)TirR.collider.gameObject.GetComponent(typeof(BulleB))).Active = 1;
					Instantiate(prefabExplozBul[8], Viz.transform.position, new Quaternion(0,0,0,0));
					Instantiate(prefabColliB, TirR.collider.gameObject.transform.position, new Quaternion(0,0,0,0));
					Destroy(TirR.collider.gameObject);
					ScorCoup = 7;
					Bonus = 1;
					exploz = 1;
				}
			}
		}
	}

	public virtual IEnumerator Exploz()
	{
		// For about 0.4 s exploz is neither -1 nor 0, so no color is picked and no shot is fired.
		exploz = -2;
		if (Bonus == 0)
		{
			// A conversion paints the converted bubble with the shot's material.
			BulleSelec.GetComponent<Renderer>().material = Mat;
		}
		yield return new WaitForSeconds(0.3f);
		exploz = 2;
		yield return new WaitForSeconds(0.1f);
		// Four or more bubbles score as a match. In mode 3, bubbles past 4 add 0.2 s each: 6 give
		// 0.4 s. A bonus adds for those past 6: 7 gives 0.2 s.
		if ((ScorCoup >= 4))
		{
			if ((Bonus == 0))
			{
				NbBul[Coul] = NbBul[Coul] - ScorCoup;
				if (((Bmenu.TestSc == 3) && (ScorCoup >= 5)))
				{
					if (!((DbitPlus <= Time.fixedTime)))
					{
						DbitPlus += ((ScorCoup - 4) * 0.2f);
					}
					else
					{
						DbitPlus = Time.fixedTime + ((ScorCoup - 4) * 0.2f);
					}
				}
			}
			if (((Bonus == 1) && (Bmenu.TestSc == 3)))
			{
				if (!((DbitPlus <= Time.fixedTime)))
				{
					DbitPlus += ((ScorCoup - 6) * 0.2f);
				}
				else
				{
					DbitPlus = Time.fixedTime + ((ScorCoup - 6) * 0.2f);
				}
			}
			Multipli();
		}
		else
		{
			// A smaller shot still advances the multiplier if a color vanished since the last
			// Scor. Otherwise the combo resets.
			if (NbCoul < NbCoulOld)
			{
				Multipli();
			}
			else
			{
				Multi = 0;
				MultiUni = 0;
				MultiDix = 0;
			}
		}
		StartCoroutine(Scor());
		// A new color is chosen while colors remain or after a bonus.
		if (NbCoul > 1 || Bonus == 1)
		{
			Coul = (-1);
			exploz = (-1);
		}
		else
		{
			exploz = 0;
		}
	}

	public virtual IEnumerator Scor()
	{
		if (Multi > 1)
		{
			Instantiate(prefabMulti, Cible.transform.position, Cible.transform.rotation);
		}
		// Integer halving of ScorCoup. With ScorCoup 5, EmiT 1 and Multi 2: 5/2 = 2, then 2 × 6 ×
		// 2 + 1 = 25. Multi 0 leaves only EmiT.
		Bmenu.ScoreCoup = Bmenu.ScoreColor = ((((ScorCoup / 2) * (ScorCoup + Bmenu.EmiT)) * Multi) + Bmenu.EmiT);
		Bmenu.ScoreColorNum++;
		Bmenu.Score += Bmenu.ScoreCoup;
		ScorCoup = 0;
		Bonus = 0;
		// Snapshot read by Exploz on the next shot.
		NbCoulOld = NbCoul;
		// Moves Fin from 1 to 2, after a 5 s wait if the clock stands exactly at MaxCrono.
		if ((Bmenu.Fin == 1))
		{
			exploz = (-1);
			if ((Bmenu.MaxCrono == Bmenu.Crono))
			{
				yield return new WaitForSeconds(5);
			}
			Bmenu.Fin = 2;
		}
	}

	public virtual void DepPlacement()
	{
		// Tags each bubble by color, which later tag searches depend on. NumDep 0 to 6 take that
		// color index, larger values up to NumPart take a random one, and the rest are destroyed.
		DerBills = GameObject.FindGameObjectsWithTag("Bulle");
		{
			int index = 0;
			GameObject[] bills = DerBills;
			for ( ; index < bills.Length; index++)
			{
				GameObject ua = bills[index];
				{
					if ((((Bulle)ua.GetComponent(typeof(Bulle))).NumDep <= NumPart))
					{
						Num = ((Bulle)ua.GetComponent(typeof(Bulle))).NumDep;
						if ((Num > 6))
						{
							CoulB = UnityEngine.Random.Range(0, 7);
							((Bulle)ua.GetComponent(typeof(Bulle))).Couleur = CoulB;
							ua.tag = "Bulle" + CoulB;
							Mat = matBul[CoulB];
							NbBul[CoulB] = NbBul[CoulB] + 1;
						}
						else
						{
							((Bulle)ua.GetComponent(typeof(Bulle))).Couleur = Num;
							ua.tag = "Bulle" + Num;
							Mat = matBul[Num];
							NbBul[Num] = NbBul[Num] + 1;
						}
						ua.GetComponent<Renderer>().material = Mat;
						CoulB = (-1);
					}
					else
					{
						Destroy(ua);
					}
				}
			}
		}
		Dep = 1;
	}

	public virtual IEnumerator FinLose()
	{
		// The waits are skipped for an in-match ReMenu 2 reset.
		if ((ReMenu != 2))
		{
			yield return new WaitForSeconds(3);
		}
		if ((Bmenu.TestSc != 3 && Bmenu.Fin == 4))
		{
			Bmenu.Fin = 3;
		}
		if ((Bmenu.TestSc >= 2 && ReMenu == 0))
		{
			yield return new WaitForSeconds(3);
		}
		int i = 0;
		// Clears tags Bulle0 to Bulle8, one tag every 0.1 s with that index's explosion, so
		// prefabExplozBul needs at least 9 entries.
		while (i <= 8)
		{
			DerBills = GameObject.FindGameObjectsWithTag("Bulle" + i);
			ExplozFin = prefabExplozBul[i];
			{
				int index = 0;
				GameObject[] bills = DerBills;
				for ( ; index < bills.Length; index++)
				{
					GameObject ua = bills[index];
					{
						Instantiate(ExplozFin, ua.transform.position, new Quaternion(0,0,0,0));
						Destroy(ua);
					}
				}
			}
			yield return new WaitForSeconds(0.1f);
			i++;
		}
		// Normally sets Cam.OkCalibrage to 3 and, when Verouil is 0, TabAcha to 1. With ReMenu 2
		// it only resets ReMenu.
		if ((ReMenu != 2))
		{
			Cam.OkCalibrage = 3;
			if ((Bmenu.Verouil == 0))
			{
				Bmenu.TabAcha = 1;
			}
		}
		else
		{
			ReMenu = 0;
		}
	}

	public virtual void Multipli()
	{
		// MultiUni carries into MultiDix at 10: Multi 10 gives MultiUni 0 and MultiDix 1.
		Multi++;
		MultiUni++;
		// From the second link, or when the meter is empty, it adds 1 to the meter, restarts the
		// drain, and advances the MMulti digits, which carry only in modes 0 and 2.
		if ((Multi > 1 || MultiScore == 0))
		{
			MMultiUni++;
			MultiScore += 1;
			ScrolTDel = 0;
			if ((Bmenu.TestSc == 0 || Bmenu.TestSc == 2))
			{
				if ((MMultiUni == 10))
				{
					MMultiDix++;
					MMultiUni = 0;
				}
				if ((MMultiDix == 10))
				{
					MMultiCent++;
					MMultiDix = 0;
				}
			}
		}
		if ((MultiUni == 10))
		{
			MultiDix++;
			MultiUni = 0;
		}
		// Keeps the highest Multi of a mode 3 match.
		if ((Bmenu.TestSc == 3 && Multi > BestMulti))
		{
			BestMulti = Multi;
		}
	}
}
