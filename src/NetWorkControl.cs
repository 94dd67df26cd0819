/*
 * Runs the network side of the duel from flags shared in Bmenu and Tir. Update turns
 * Bmenu.GoMatchMaker codes into match-maker calls on the NetworkManager, fills the lobby list
 * through RempliTabMatch, and watches the quit, menu and replay flags. Quitte and Menu make
 * QuitMatch and retourMenu start once per instance. QuitMatchSuit stops the host, puts the duel
 * counters back to their starting values and loads either the menu or the duel scene again.
 * Rejouer and the RePlay steps in Update form the replay handshake, which reads the other side's
 * state from Tir.EtatAdv.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.SceneManagement; //Necessaire pour charger une scene


[Serializable]
public partial class NetWorkControl : MonoBehaviour
{
	/// <summary>
	/// Parent of the lobby's match rows: case 8 of Update empties it, and RempliTabMatch adds one
	/// row per listed match.
	/// </summary>
	public RectTransform ListMatch;
	public GameObject PrefabBtMatch;
	
	/// <summary>
	/// Bt given to each new row, which equals the match's position in manager.matches; it restarts
	/// at 0 after each fill.
	/// </summary>
	private  int NumBtMatch;
	private float delailist;
	
	public NetworkManager manager;
	public GameObject PrefabChamp;

	/// <summary>
	/// Latches the quit so QuitMatch starts only once while the quit conditions stay true frame
	/// after frame.
	/// </summary>
	private int Quitte;
	private int Menu;

	/// <summary>
	/// The replay button (BText 23, Bt 0) asks for a new round.
	/// </summary>
	public virtual void Start()
	{
		foreach (BText b in FindObjectsOfType<BText>(true))
			if (b.System == 23 && b.Bt == 0 && b.GetComponent<Button>() != null) b.GetComponent<Button>().onClick.AddListener(Rejouer);
	}

	/// <summary>
	/// Drives the duel from what the lobby's buttons ask: the match maker, a match created, listed
	/// or joined, the way out, and the replay handshake with the other side.
	/// </summary>
	public virtual void Update()
	{
		// A refresh request (2) is acted on once: it becomes 3 this frame and 0 on the next.
		if (Bmenu.RefreshList == 3) Bmenu.RefreshList = 0;
		if (Bmenu.RefreshList == 2)
		{
			// The old rows go this frame; the new ones come after RempliTabMatch's wait.
			Bmenu.RefreshList = 3;
			Bmenu.GoMatchMaker = 4;
		}
		// Each code acts for a single frame, since GoMatchMaker is cleared right after; values
		// without a case do nothing.
		switch (Bmenu.GoMatchMaker)
		{
			case 1:
				manager.StartMatchMaker();
				break;
			case 3:
				manager.StartHost(manager.matchMaker.CreateMatch(Bmenu.pseudo));
				break;
			case 4:
				manager.matchMaker.ListMatches(manager.matches);
				StartCoroutine(RempliTabMatch());
				break;
			case 5:
				manager.StopMatchMaker();
				break;
			case 6:
				// Bmenu.IDDMatch must fall within manager.matches as last listed.
				manager.StartClient(manager.matches[Bmenu.IDDMatch]);
				break;
			case 8:
				for (int r = 0; r < ListMatch.transform.childCount; r++) Destroy(ListMatch.transform.GetChild(r).gameObject);
				break;
		}
		Bmenu.GoMatchMaker = 0;
		// A quit pressed here (BtQuit 1) marks it as this side's own, so QuitMatchSuit goes to the
		// menu instead of reloading the duel. During a replay, EtatPlayer 6 is also set, and the
		// other side reads it as EtatAdv 6 and quits too.
		if (Bmenu.BtQuit == 1 && Quitte == 0)
		{
			Bmenu.BtQuitDuel = 1;
			if (Bmenu.RePlay > 0) Tir.EtatPlayer = 6;
		}
		// The other side gone, or gone away for good: back to the lobby.
		bool perdu = Bmenu.Connect >= 2 && !manager.isNetworkActive;
		if ((Bmenu.BtQuit == 1 || Bmenu.BtQuit == 2 || Tir.EtatAdv == 6 || perdu) && Quitte == 0)
		{
			Quitte = 1;
			StartCoroutine(QuitMatch());
		}
		// Same single-start latch as Quitte, for the way back to the menu.
		if (Bmenu.BtMenu == 1 && Menu == 0)
		{
			Menu = 1;
			StartCoroutine(retourMenu());
		}
		// The other side may already have moved on to 3 when its 2 arrives here.
		if (Bmenu.RePlay == 2 && Tir.EtatPlayer == 2 && Tir.EtatAdv >= 2) Bmenu.RePlay = 4;
		// RePlay moves past 4 here, so OkCalibrage 4 is set only once per replay.
		if (Bmenu.RePlay == 4 && Tir.EtatPlayer == 3 && Tir.EtatAdv == 3)
		{
			Bmenu.RePlay = 5;
			Cam.OkCalibrage = 4;
		}
	}

	/// <summary>
	/// A new round: the last one's end and counts cleared, a fresh bubble field that Tir places, and
	/// this side ready for it.
	/// </summary>
	public virtual void Rejouer()
	{
		Bmenu.Fin = 0;
		Bmenu.TropBill = 0;
		Bmenu.AlarmTropBill = 0;
		Tir.NbBul = new int[7];
		Instantiate(PrefabChamp);
		// RePlay 1 with EtatPlayer 2 is the state Update waits for on both sides before moving
		// RePlay to 4.
		Bmenu.RePlay = 1;
		Tir.EtatPlayer = 2;
	}
	/// <summary>
	/// Waits 0.7 s for ListMatches, then labels each new row's child 1 with the match name and
	/// numbers the rows in list order.
	/// </summary>
	public virtual System.Collections.IEnumerator RempliTabMatch() 
	{		
		//temps d'attente pour plus de stabilité
		yield return new WaitForSeconds(0.7f);
		
		foreach (MatchInfoSnapshot match in manager.matches)
		{
			GameObject BtMatch = Instantiate(PrefabBtMatch);
			BtMatch.transform.SetParent(ListMatch.transform);
			BtMatch.transform.GetChild(1).GetComponent<Text>().text = match.name;
			
			BtMatch.transform.GetComponent<BText>().Bt = NumBtMatch;
			NumBtMatch++;
		}
		NumBtMatch = 0;
	}
	
	/// <summary>
	/// TabBuy is cleared at once; the score, bonus and panel fields are zeroed only after 2 s,
	/// right before MenuX loads.
	/// </summary>
	public virtual System.Collections.IEnumerator retourMenu() 
	{
		Bmenu.TabBuy = 0;
		yield return new WaitForSeconds(2);
		
		Bmenu.Score = 0; 
		Bmenu.ScoreCoup = 0; 
		Bmenu.ScorUni = 0; 
		Bmenu.ScorDix = 0; 
		Bmenu.ScorCent = 0;
		Bmenu.CronoUni = 0;
		Bmenu.CronoDix = 0;
		Bmenu.CronoCent = 0;
		Bmenu.ScorBonusUni = 0;
		Bmenu.ScorBonusDix = 0;
		Bmenu.ScorBonusCent = 0;
		Bmenu.ScorBonusMille = 0;
		Bmenu.ScorBonusDixMil = 0;
		Bmenu.ScorBonusCentMil = 0;
		Bmenu.ScorBonusMilMil = 0;
		Bmenu.ScorGamUni = 0;
		Bmenu.ScorGamDix = 0;
		Bmenu.ScorGamCent = 0;
		Bmenu.ScorGamMille = 0;
		Bmenu.ScorGamDixMil = 0;
		Bmenu.ScorGamCentMil = 0;
		Bmenu.ScorGamMilMil = 0;
		Bmenu.ScorGamDixMilM = 0;
		Bmenu.ScorGamNewUni = 0;
		Bmenu.ScorGamNewDix = 0;
		Bmenu.ScorGamNewCent = 0;
		Bmenu.ScorGamNewMille = 0;
		Bmenu.ScorGamNewDixMil = 0;
		Bmenu.ScorGamNewCentMil = 0;
		Bmenu.ScorGamNewMilMil = 0;
		Bmenu.ScorGamNewDixMilM = 0;
		Bmenu.NamPart = -1;
		Bmenu.RetourM = 0;
		Bmenu.TestSc = -1;
		Bmenu.DepPart = 0;
		Bmenu.TabMatchMaker = 0;
		Bmenu.TabHScor = 0;
		Bmenu.BtMenu = 0;
		Bmenu.ScoreColor = 0;
		Tir.ScorCoup = 0;
		SceneManager.LoadScene( "MenuX" );
	}

	/// <summary>
	/// Waits 0.5 s, or 2 s in all once a replay has begun, before QuitMatchSuit stops the host.
	/// </summary>
	public virtual System.Collections.IEnumerator QuitMatch() 
	{
		yield return new WaitForSeconds(0.5f);
		if (Bmenu.RePlay > 0) yield return new WaitForSeconds(1.5f);
		
		QuitMatchSuit();
	}


	/// <summary>
	/// StopHost comes first. Then the clock and score digits go to 170/17/1, both marble counts to
	/// 170, every colour slot of NbBulB and NbBulAdv to 1 and both states to 0, which are the
	/// values a fresh duel starts from.
	/// </summary>
	public virtual void QuitMatchSuit() 
	{
	    manager.StopHost(); 
		Bmenu.NbVoyantEtein = 0;
		Bmenu.NbVoyantAllum = 0;
		Bmenu.TpsLose = 1;//evite de detecter un etat calibre=false avant que panelcalibre soit cree...
		Bmenu.TropBill = 0;
		Bmenu.AlarmTropBill = 0;
		Bmenu.AlarmTps = 0;
		Bmenu.CronoUni = 170;
		Bmenu.CronoDix = 17;
		Bmenu.CronoCent = 1;
		Bmenu.ScorUni = 170;
		Bmenu.ScorDix = 17;
		Bmenu.ScorCent = 1;
		Bmenu.Score = 0;
		Bmenu.NbBille = 170;
		Bmenu.PTBNoir = 40;
		Bmenu.PTBBlanc = 150;
		Bmenu.NbBilleAdv = 170;
		Bmenu.NameAdv = string.Empty;
		Bmenu.Connect = 0;
		Bmenu.exposure = 0;
		Bmenu.RePlay= 0;
		Bmenu.Fin = 0;
		Tir.ReMenu = 0;
		Tir.NumPart = 170;
		Tir.DbitPlus = 0;
		Tir.modifNbCoul = 0;
		Tir.MultiScrol = 0;
		Tir.NbBul = new int[]{0, 0, 0, 0, 0, 0, 0};
		Tir.VoyColli = new int[]{0, 0, 0, 0, 0, 0, 0};
		Tir.ScorCoup = 0;
		Tir.MultiScore = 0;
		Tir.MultiUni = 0;
		Tir.MultiDix = 0;
		Tir.Multi = 0;
		Tir.MMultiUni = 0;
		Tir.MMultiDix = 0;
		Tir.MMultiCent = 0;
		Tir.NbCoul = 7;
		Tir.exploz = -1;
		Tir.Coul = -1;
		Tir.DerCoul = -1;
		Tir.EtatPlayer = 0;
		Tir.EtatAdv = 0;
		Tir.MultiScrolAdv = 0;
		Tir.NbBulB = new int[]{1, 1, 1, 1, 1, 1, 1};
		Tir.NbBulAdv = new int[]{1, 1, 1, 1, 1, 1, 1};
		Tir.BestMulti = 0;
		Bmenu.PartJ1Scor = 0;
		Bmenu.PartJ2Scor = 0;
		Bmenu.BtQuit = 0;
		Bmenu.AffBtQuit = 0;
		Bmenu.TabMatchMaker = 0;
		Bmenu.GoMatchMaker = 0;
		Bmenu.ScorBonusUni = 0;
		Bmenu.ScorBonusDix = 0;
		Bmenu.ScorBonusCent = 0;
		Bmenu.ScorBonusMille = 0;
		Bmenu.ScorBonusDixMil = 0;
		Bmenu.ScorBonusCentMil = 0;
		Bmenu.ScorBonusMilMil = 0;
		Bmenu.ScorGamUni = 0;
		Bmenu.ScorGamDix = 0;
		Bmenu.ScorGamCent = 0;
		Bmenu.ScorGamMille = 0;
		Bmenu.ScorGamDixMil = 0;
		Bmenu.ScorGamCentMil = 0;
		Bmenu.ScorGamMilMil = 0;
		Bmenu.ScorGamNewUni = 0;
		Bmenu.ScorGamNewDix = 0;
		Bmenu.ScorGamNewCent = 0;
		Bmenu.ScorGamNewMille = 0;
		Bmenu.ScorGamNewDixMil = 0;
		Bmenu.ScorGamNewCentMil = 0;
		Bmenu.ScorGamNewMilMil = 0;
		Bmenu.ScorGamNewDixMilM = 0;
		Cam.OkCalibrage = 0;
		// BtQuitDuel 1, set in Update when this player pressed quit, leads to MenuX with the menu
		// fields cleared; otherwise BubulleDuel loads again for a new match.
		if (Bmenu.BtQuitDuel == 1) 
		{
		  Bmenu.ScorUni = 0; 
		  Bmenu.ScorDix = 0;
		  Bmenu.ScorCent = 0;
		  Bmenu.CronoUni = 0;
		  Bmenu.CronoDix = 0;
		  Bmenu.CronoCent = 0;
		  Bmenu.TabHScor = 0;
		  Bmenu.BtPseudo = 0;
		  Bmenu.BtPassw = 0;
		  Bmenu.BtMenu = 0;
		  Bmenu.BtQuitDuel = 0;
		  Bmenu.NamPart = -1;
	      Bmenu.RetourM = 0;
		  Bmenu.DepPart = 0;
		  Bmenu.ScoreCoup = 0;
		  Bmenu.ScoreColor = 0;
		  Bmenu.TestSc = -1;
		  SceneManager.LoadScene( "MenuX" );
		} 
		else  SceneManager.LoadScene( "BubulleDuel" );
	}
}
