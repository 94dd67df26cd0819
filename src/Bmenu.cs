using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The shared state of the whole game, present in every scene: its statics carry the game from
/// one scene to the next.
/// </summary>
[System.Serializable]
public class Bmenu : MonoBehaviour
{
	public static int AffBtQuit;
	public static int AffCible;
	public static float AlarmTps;
	public static int AlarmTropBill;
	public static int AnimF;
	public static int BBt;
	public static int BestScore;
	public static int BtHighSc;
	public static int BtMenu;
	public static int BtPassw;
	public static int BtPseudo;
	public static int BtQuit;
	public static int BtQuitDuel;
	public static int BtSav;
	public static int CachBt;
	public static int Connect;
	public static int connecterreur;
	public static int CoulFin;
	public static int Crono;
	public static int CronoCent;
	public static int CronoDix;
	public static int CronoUni;
	public static int DepPart;
	public static int EmiBonus = 80;
	public static int EmiBonusB = 55;
	public static int EmiT = 2;
	public static float exposure;
	public static int Faid;
	public static int Fin;
	public static int GoMatchMaker;
	public static int IDDMatch;
	public static int IntroRetour;
	public static int LimitDuel;
	public static int MaxCrono;
	public static int ModeJ = 1;
	public static int ModifPseudo;
	public static string motdepasse = string.Empty;
	public static string NameAdv = string.Empty;
	public static string NameMatch = string.Empty;
	public static string NamePart = string.Empty;
	public static int NamPart = -1;
	public static int NbBille = 170;
	public static int NbBilleAdv = 170;
	public static int NbVoyantAllum;
	public static int NbVoyantEtein;
	public static int Niv;
	public static float nLignes;
	public static float NumLigne;
	public static int OldNamPart;
	public static int PartJ1Scor;
	public static int PartJ2Scor;
	public static int PlayPolyPlus;
	public static int Pret;
	public static string pseudo = string.Empty;
	public static int PTBBlanc = 150;
	public static int PTBNoir = 40;
	public static int RefreshList;
	public static int RePlay;
	public static int RetourM;
	public static int RetourMCasque;
	public static float[] RZ = new float[10];
	public static int SavPart;
	public static int ScenCoul;
	public static int ScorAdv;
	public static int ScorBonusCent;
	public static int ScorBonusCentMil;
	public static int ScorBonusDix;
	public static int ScorBonusDixMil;
	public static int ScorBonusMille;
	public static int ScorBonusMilMil;
	public static int ScorBonusUni;
	public static int ScorCent;
	public static int ScorCentMil;
	public static int ScorDix;
	public static int ScorDixMil;
	public static int Score;
	public static int ScoreColor;
	public static int ScoreColorNum;
	public static int ScoreCoup;
	public static int ScoreGam;
	public static int ScorGamCent;
	public static int ScorGamCentMil;
	public static int ScorGamDix;
	public static int ScorGamDixMil;
	public static int ScorGamDixMilM;
	public static int ScorGame;
	public static int ScorGamMille;
	public static int ScorGamMilMil;
	public static int ScorGamNewCent;
	public static int ScorGamNewCentMil;
	public static int ScorGamNewDix;
	public static int ScorGamNewDixMil;
	public static int ScorGamNewDixMilM;
	public static int ScorGamNewMille;
	public static int ScorGamNewMilMil;
	public static int ScorGamNewUni;
	public static int ScorGamUni;
	public static int ScorMille;
	public static int ScorMilMil;
	public static int ScorUni;
	public static string T1Score = string.Empty;
	public static string T2Score = string.Empty;
	public static string T3Score = string.Empty;
	public static int TabAcha;
	public static int TabBuy;
	public static int TabChoixPart;
	public static float[] TabDecompt = new float[10];
	public static int TabHScor;
	public static int TabLoad;
	public static int TabManual;
	public static int TabManuelLangue;
	public static int TabManuelMode = 50;
	public static int TabMatchMaker;
	public static int[][][] TabNiv = NewTabNiv();
	public static int TabPc = 2;
	public static int TabQuit;
	public static int TabSave;
	public static int TabVol;
	public static int TestSc = -1;
	public static float TimeVRotZ;
	public static float TpsBonus;
	public static float TpsBonusB;
	public static float TpsLose = 1;
	public static int TropBill;
	public static int VerifPass;
	public static int Verouil;
	public static float VitNiv = 1.2f;
	public static int VolFX;
	public static int VolZic;
	public static int WinLose;

	/// <summary>The mixer whose music and effects volumes the options set.</summary>
	public AudioMixer Mixeur;

	/// <summary>The address of the game's online server.</summary>
	public string Serveur;

	private float Seconde;
	private float TpsFin;
	private bool Place;
	private int OldZic = int.MinValue;
	private int OldFX = int.MinValue;
	private int OldHScor;
	private int Recharge;
	private string Echec;

	public virtual void Start()
	{
		// After a load the sky comes back from black.
		Faid = 0;
		exposure = 0;
		VolZic = (int)PlayerPrefs.GetFloat("VolMusic");
		VolFX = (int)PlayerPrefs.GetFloat("VolSfx");
		if (LimitDuel == 0) LimitDuel = PlayerPrefs.GetInt("LimitD");
		if (TestSc == 0 || TestSc == 2)
		{
			Score = 0;
			Crono = TestSc == 0 ? 200 : 0;
			MaxCrono = TestSc == 2 ? 300 + 50 * Niv : 0;
		}
		if (TestSc == 3)
		{
			TabHScor = 1;
			TabMatchMaker = 1;
		}
		foreach (BText b in FindObjectsOfType<BText>(true))
			if (b.System == 10 && b.GetComponent<Button>() != null) b.GetComponent<Button>().onClick.AddListener(EnvoiScore);
	}

	public virtual void Update()
	{
		TimeVRotZ = Time.deltaTime;
		EnLigne();
		Options();
		Ciel();
		if (TestSc == 0 || TestSc == 2)
		{
			Horloge();
			Chiffres(Score, 10);
			int shown = TestSc == 0 ? Crono : MaxCrono - Crono;
			CronoUni = shown;
			CronoDix = shown / 10;
			CronoCent = shown / 100;
			if (Fin == 2 || Fin == 3)
			{
				if (TpsFin == 0) TpsFin = Time.fixedTime + 3;
				if (TpsFin <= Time.fixedTime) Resultats();
			}
		}
		if (TestSc == 3)
		{
			if (Tir.NbBul.Sum() > 0) Place = true;
			if (Place) NbBille = Tir.NbBul.Sum();
			ScorUni = NbBille;
			ScorDix = NbBille / 10;
			ScorCent = NbBille / 100;
			CronoUni = NbBilleAdv;
			CronoDix = NbBilleAdv / 10;
			CronoCent = NbBilleAdv / 100;
		}
		if (TestSc >= 0 && TestSc != 1 && AlarmTropBill != 0 && AlarmTps < Time.fixedTime)
		{
			// The latch holds the alarm for AlarmTropBill seconds, then lets it go.
			if (AlarmTps == 0) AlarmTps = Time.fixedTime + AlarmTropBill;
			else
			{
				AlarmTropBill = 0;
				AlarmTps = 0;
			}
		}
		if (SavPart == 1 && (TestSc == -1 || TestSc == 1)) Sauve();
		if ((TestSc == -1 || TestSc == 1) && (AnimF == -11 || AnimF == -13)) NouvellePartie();
		if (TestSc == -1) Menu();
		if (TestSc == 1 && Input.GetKeyDown(KeyCode.Escape)) RetourMCasque = 1;
	}

	/// <summary>
	/// The round's clocks, one step a second after calibration until the round ends: the timer, the
	/// bonus clocks, and the lights' grace time.
	/// </summary>
	private void Horloge()
	{
		if (Cam.OkCalibrage != 1 || Fin != 0) return;
		if (TestSc == 0 && NbVoyantEtein == 0) TpsLose -= Time.deltaTime;
		Seconde += Time.deltaTime;
		if (Seconde < 1) return;
		Seconde -= 1;
		if (TestSc == 0)
		{
			if (Crono > 0) Crono--;
			TpsBonus++;
			TpsBonusB++;
		}
		if (TestSc == 2 && Crono < MaxCrono) Crono++;
	}

	/// <summary>
	/// The places of a number: digits times step (10 in a round, where BScore moves one digit per
	/// 10; 1 on the results screen).
	/// </summary>
	private static int[] Places(int n, int step)
	{
		int[] d = new int[8];
		for (int i = 0; i < 8; i++, n /= 10) d[i] = (n % 10) * step;
		return d;
	}

	private static void Chiffres(int score, int step)
	{
		int[] d = Places(score, step);
		ScorUni = d[0];
		ScorDix = d[1];
		ScorCent = d[2];
		ScorMille = d[3];
		ScorDixMil = d[4];
		ScorCentMil = d[5];
		ScorMilMil = d[6];
	}

	/// <summary>
	/// The end of a solo or timed round: the bonus, the new game total, the won colour and the
	/// progression, then the results screen.
	/// </summary>
	private void Resultats()
	{
		int bonus = Score;
		if (Fin == 2 && TestSc == 0) bonus = Score + Crono * Mathf.Max(Tir.Multi, 1);
		int total = Fin == 2 ? ScorGame + bonus : ScorGame;
		if (Fin == 2 && TestSc == 0) Gagne(CoulFin + 1);
		if (Fin == 2 && TestSc == 2) Niv++;
		Chiffres(Score, 1);
		int[] b = Places(bonus, 1), g = Places(ScorGame, 1), n = Places(total, 1);
		ScorBonusUni = b[0]; ScorBonusDix = b[1]; ScorBonusCent = b[2]; ScorBonusMille = b[3];
		ScorBonusDixMil = b[4]; ScorBonusCentMil = b[5]; ScorBonusMilMil = b[6];
		ScorGamUni = g[0]; ScorGamDix = g[1]; ScorGamCent = g[2]; ScorGamMille = g[3];
		ScorGamDixMil = g[4]; ScorGamCentMil = g[5]; ScorGamMilMil = g[6]; ScorGamDixMilM = g[7];
		ScorGamNewUni = n[0]; ScorGamNewDix = n[1]; ScorGamNewCent = n[2]; ScorGamNewMille = n[3];
		ScorGamNewDixMil = n[4]; ScorGamNewCentMil = n[5]; ScorGamNewMilMil = n[6]; ScorGamNewDixMilM = n[7];
		ScorGame = total;
		Pret = 1;
		Cam.OkCalibrage = 0;
		Time.timeScale = 1;
		TestSc = 1;
		IntroRetour = 1;
		SceneManager.LoadScene("MenuX");
	}

	/// <summary>
	/// Marks a colour (1-7) won in this level; the seventh finishes the level and opens the next.
	/// </summary>
	public static void Gagne(int coul)
	{
		// Level 0 keeps its colours in TabNiv[0][c][0], the others in TabNiv[Niv][ScenCoul][c].
		if (Niv == 0) TabNiv[0][coul][0] = 2;
		else TabNiv[Niv][ScenCoul][coul] = 2;
		if (Enumerable.Range(1, 7).Any(c => (Niv == 0 ? TabNiv[0][c][0] : TabNiv[Niv][ScenCoul][c]) == 0)) return;
		if (Niv == 0)
		{
			if (TabNiv[1][0][0] == 0) TabNiv[1][0][0] = 1;
			return;
		}
		TabNiv[Niv][ScenCoul][0] = 3;
		if (Niv < 3 && TabNiv[Niv + 1][ScenCoul][0] == 0) TabNiv[Niv + 1][ScenCoul][0] = 1;
		if (Niv == 3 && Enumerable.Range(1, 7).All(c => TabNiv[3][c][0] == 3)) TabNiv[3][0][0] = 3;
	}

	/// <summary>
	/// A new part, or a part loaded from its slot, from the main menu or the results: the main menu
	/// again, with the part's progress.
	/// </summary>
	private static void NouvellePartie()
	{
		ScorGame = 0;
		TabNiv = NewTabNiv();
		Tir.NumPartNiv1 = Tir.NumPartNiv2 = Tir.NumPartNiv3 = 0;
		Niv = 0;
		if (AnimF == -13) Charge(NamPart);
		AnimF = 0;
		TestSc = -1;
		IntroRetour = 1;
		SceneManager.LoadScene("MenuX");
	}

	/// <summary>The main menu's requests: the duel, the quit panel.</summary>
	private void Menu()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) TabQuit = 1;
		if (ModeJ == 3 && AnimF == 4)
		{
			AnimF = 0;
			TestSc = 3;
			SceneManager.LoadScene("BubulleDuel");
		}
	}

	/// <summary>Writes the part in its slot: name, game total and progress, under the slot's number.</summary>
	private static void Sauve()
	{
		PlayerPrefs.SetString(NamPart + "Name", NamePart);
		PlayerPrefs.SetInt(NamPart + "ScoreGame", ScorGame);
		PlayerPrefs.SetInt(NamPart + "Save", 1);
		PlayerPrefs.SetString(NamPart + "TabNiv", string.Join(",", TabNiv.SelectMany(n => n.SelectMany(c => c))));
		PlayerPrefs.SetInt(NamPart + "NumPartNiv1", Tir.NumPartNiv1);
		PlayerPrefs.SetInt(NamPart + "NumPartNiv2", Tir.NumPartNiv2);
		PlayerPrefs.SetInt(NamPart + "NumPartNiv3", Tir.NumPartNiv3);
		PlayerPrefs.SetInt(NamPart + "Niv", Niv);
		string count = ModeJ == 2 ? "NbPartSavPsyko" : "NbPartSav";
		if (PlayerPrefs.GetInt(count) < NamPart) PlayerPrefs.SetInt(count, NamPart);
		SavPart = 0;
	}

	private static void Charge(int slot)
	{
		ScorGame = PlayerPrefs.GetInt(slot + "ScoreGame");
		int[] tab = PlayerPrefs.GetString(slot + "TabNiv").Split(',').Where(v => v != string.Empty).Select(int.Parse).ToArray();
		for (int i = 0; i < tab.Length && i < 256; i++) TabNiv[i / 64][i / 8 % 8][i % 8] = tab[i];
		Tir.NumPartNiv1 = PlayerPrefs.GetInt(slot + "NumPartNiv1");
		Tir.NumPartNiv2 = PlayerPrefs.GetInt(slot + "NumPartNiv2");
		Tir.NumPartNiv3 = PlayerPrefs.GetInt(slot + "NumPartNiv3");
		if (ModeJ == 2) Niv = PlayerPrefs.GetInt(slot + "Niv");
	}

	/// <summary>
	/// The online server: the high-score table when its panel opens (and again after a sign-in or
	/// an upload), the check of the pseudo's password once both are typed.
	/// </summary>
	private void EnLigne()
	{
		if (TabHScor == 0) connecterreur = 0;
		// A new table waits a frame, so that the panel sees connecterreur at 0 and takes it afresh.
		if (TabHScor == 1 && (OldHScor == 0 || Recharge == 1)) Tableau();
		if (Recharge > 0) Recharge--;
		OldHScor = TabHScor;
		string pair = pseudo + "\t" + motdepasse;
		if (pseudo == string.Empty || motdepasse == string.Empty || BtPseudo != 0 || BtPassw != 0 || BtSav != 0 || VerifPass != 0 || pair == Echec) return;
		string owner = PlayerPrefs.GetString(NamPart + "Pseudo");
		if (owner != string.Empty && owner != pseudo)
		{
			VerifPass = -2;
			return;
		}
		WWW www = new WWW(Serveur + "check?pseudo=" + WWW.EscapeURL(pseudo) + "&pass=" + WWW.EscapeURL(motdepasse));
		Echec = www.error == null ? null : pair;
		if (www.text == "-1") VerifPass = -1;
		if (www.text != "1") return;
		VerifPass = 1;
		ModifPseudo = 0;
		connecterreur = 0;
		Recharge = 2;
	}

	/// <summary>The table, best first: ranks, pseudos and scores one row a line; the pseudo's row and best.</summary>
	private void Tableau()
	{
		WWW www = new WWW(Serveur + "scores");
		if (www.error != null)
		{
			connecterreur = 1;
			return;
		}
		string[][] rows = www.text.Split('\n').Where(l => l != string.Empty).Select(l => l.Split('\t')).ToArray();
		T1Score = string.Join("\n", rows.Select((r, i) => (i + 1).ToString()));
		T2Score = string.Join("\n", rows.Select(r => r[0]));
		T3Score = string.Join("\n", rows.Select(r => r[1]));
		nLignes = rows.Length;
		int ligne = System.Array.FindIndex(rows, r => r[0] == pseudo);
		NumLigne = ligne + 1;
		BestScore = ligne >= 0 ? int.Parse(rows[ligne][1]) : 0;
		connecterreur = 3;
	}

	/// <summary>The save-score button: the game total goes up for the pseudo, then the table again.</summary>
	public void EnvoiScore()
	{
		WWW www = new WWW(Serveur + "upload?pseudo=" + WWW.EscapeURL(pseudo) + "&pass=" + WWW.EscapeURL(motdepasse) + "&score=" + ScorGame);
		if (www.text == "-1") VerifPass = -1;
		if (www.text != "1") return;
		PlayerPrefs.SetString(NamPart + "Pseudo", pseudo);
		connecterreur = 0;
		Recharge = 2;
	}

	/// <summary>The volumes: kept across runs and set on the mixer when they change.</summary>
	private void Options()
	{
		if (VolZic == OldZic && VolFX == OldFX) return;
		if (OldZic != int.MinValue)
		{
			PlayerPrefs.SetFloat("VolMusic", VolZic);
			PlayerPrefs.SetFloat("VolSfx", VolFX);
		}
		OldZic = VolZic;
		OldFX = VolFX;
		if (Mixeur != null)
		{
			Mixeur.SetFloat("VolMusic", VolZic);
			Mixeur.SetFloat("VolSfx", VolFX);
		}
	}

	/// <summary>Faid 1 fades the sky to black; otherwise it comes back to full light.</summary>
	private static void Ciel()
	{
		exposure = Faid == 1 ? Mathf.Max(0, exposure - Time.deltaTime) : Mathf.Min(1, exposure + Time.deltaTime);
		if (RenderSettings.skybox != null) RenderSettings.skybox.SetFloat("_Exposure", exposure);
	}

	/// <summary>
	/// TabNiv[level][scene colour 1-7][light 1-7]; [n][s][0] is the receptor state of level n,
	/// colour s (0 locked, 1 opening, 2 open, 3 finished).
	/// </summary>
	public static int[][][] NewTabNiv()
	{
		int[][][] tab = new int[4][][];
		for (int n = 0; n < 4; n++)
		{
			tab[n] = new int[8][];
			for (int s = 0; s < 8; s++)
				tab[n][s] = new int[8];
		}
		return tab;
	}
}
