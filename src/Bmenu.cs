using UnityEngine;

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
