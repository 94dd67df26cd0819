/*
 * Builds the menu scene: the skybox and shared state, four digit readings for the results, a
 * camera that shoots at a sight, the intro objects whose animation events drive the start, and the
 * stand that carries the buttons, the level receptors, their lights and the padlocks. The music
 * starts silent, and BuildPanels then hangs the option, manual, purchase, score, save and quit
 * panels on an AffCanvas added to the stand. The small helpers Button, Panel, Toggle and Light
 * keep the repeated setup in one place. The sign-in keyboard made for the score panel is also
 * wired into every save slot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene: the main menu (TestSc -1) and the results screen (TestSc 1).
/// </summary>
public static class MenuX
{
	/// <summary>
	/// A hittable target tagged "Bouton" at depth 10, whose MenuBBt Bt number tells which action it
	/// is. Of its face shapes only face 1 is drawn, so with faces 3, Face0 and Face2 stay hidden
	/// and Face1 shows.
	/// </summary>
	static GameObject Button(string name, Transform parent, int bt, float x, float y, int faces = 0)
	{
		GameObject go = Kit.Target(name, "Bouton", parent, x, y, 10);
		for (int i = 0; i < faces; i++) Kit.Shape(name + "Face" + i, go.transform, 0, 0, -0.1f, i == 1);
		go.Add<MenuBBt>().Bt = bt;
		return go;
	}

	/// <summary>
	/// The root only holds the place and the RectTransform; the open and close clips and the
	/// MenuBBt with bt sit on its animated child from Kit.PanelAnim.
	/// </summary>
	static GameObject Panel(string name, int bt)
	{
		GameObject panel = Kit.Obj(name, null, 0, 0, 8);
		panel.Add<RectTransform>();
		Kit.PanelAnim(name + "Anim", panel.transform, bt);
		return panel;
	}

	/// <summary>
	/// The group may be null; such a toggle changes on its own, while a grouped one shares its
	/// state with the rest of its group.
	/// </summary>
	static Toggle Toggle(string name, Transform parent, int system, int bt, ToggleGroup group, bool on)
	{
		Toggle t = Kit.Ui<Toggle>(name, parent, system, bt);
		t.group = group;
		t.isOn = on;
		return t;
	}

	public static void Build()
	{
		RenderSettings.skybox = Kit.Mat("CielMenu");
		Kit.Menu();

		// The digits come before the intro, so that they are placed while AnimF is still 0.
		Transform results = Kit.Obj("Resultats", null, 0, 3, 0).transform;
		Kit.Digits("Score", results, 0, 7, 2);
		Kit.Digits("Chrono", results, 1, 3, 1);
		Kit.Digits("Multi", results, 2, 3, 0);
		Kit.Digits("Total", results, 3, 8, -1);

		GameObject cam = Kit.Obj("Camera");
		cam.Add<AudioSource>();
		cam.Add<MouseGyros>();
		GameObject viz = Kit.Obj("Viz", null, 0, 0, 10);
		GameObject cible = Kit.Shape("Cible", viz.transform);
		cible.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
		cible.Add<BCible>();
		TirMenu tir = cam.Add<TirMenu>();
		tir.Viz = viz;
		tir.Cible = cible;
		tir.cam = cam.transform;
		tir.prefabExploz = Kit.Burst("Exploz");
		tir.LazerTir = Kit.Laser("Lazer");

		// The intro: logos 0, 1, 2, the title (-1) and the mechanism (3).
		// Each intro object has its animation, which a return to the menu plays.
		GameObject logo0 = Kit.Shape("Logo0", null, 0, 1, 20);
		logo0.Add<Animation>();
		logo0.Add<BIntro>().logo = 0;
		GameObject logo1Obj = Kit.Shape("Logo1", null, 0, 0, 20);
		logo1Obj.Add<Animation>();
		BIntro logo1 = logo1Obj.Add<BIntro>();
		logo1.logo = 1;
		logo1.Decal = 0.5f;
		GameObject logo2 = Kit.Shape("Logo2", null, 0, -1, 20, false);
		logo2.Add<MeshFilter>().mesh.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0.2f), new Vector3(-0.5f, 0.5f, 0.2f) };
		logo2.GetComponent<MeshFilter>().mesh.RecalculateNormals();
		logo2.Add<Animation>();
		logo2.Add<BIntro>().logo = 2;
		GameObject titre = Kit.Shape("Titre", null, 0, 4, 20);
		titre.Clips(Kit.Clip("TitreArv", 2, false, (2f, "DeletObj")));
		titre.Add<BIntro>().logo = -1;
		GameObject mecanik = Kit.Shape("Mecanik", null, 0, -4, 20);
		mecanik.Add<AudioSource>();
		mecanik.Clips(Kit.Clip("MecanikDep", 3, false, (0.1f, "PlaySon"), (1f, "PlayPoly"), (2.5f, "AffCibl")),
			Kit.Clip("MecanikRetour1", 2, false, (0.5f, "PlayPoly"), (1.5f, "AffCibl")),
			Kit.Clip("MecanikFin", 2, false, (0.1f, "PlaySon"), (1f, "lanceFaid"), (2f, "FinMenu")));
		mecanik.Add<BIntro>().logo = 3;

		// The stand: it carries the level receptors and the buttons that start a round.
		GameObject stand = Kit.Obj("RecepBo");
		stand.Add<AudioSource>();
		// The length of the opening clip sets its event times: with dep 3 the events fall at 0.5,
		// 1, 2 and 3 seconds, and with dep 17 at 0.5, about 5.67, about 11.33 and 17.
		float dep = Bmenu.IntroRetour == 1 ? 3 : 17;
		var depEvents = new[] { (0.5f, "PlayZicu"), (dep / 3, "PlayZicu"), (dep * 2 / 3, "PlayZicu"), (dep, "DepBonus") };
		// Both closing clips share this event list, as both opening clips share depEvents.
		var finEvents = new[] { (0.1f, "AffCibll"), (0.5f, "PlayZicu"), (1.5f, "FaidNoir"), (3f, "FinBonus") };
		// Its default clip plays by itself where LoadScene plays none (the duel mode).
		stand.Clips(Kit.Clip("RecepBoDep", dep, false, depEvents), Kit.Clip("RecepBoDep02", dep, false, depEvents),
			Kit.Clip("RecepBoFin", 3, false, finEvents), Kit.Clip("RecepBoFin02", 3, false, finEvents)).clip = "RecepBoDep";
		stand.Add<LoadScene>();

		GameObject btDif = Button("BtDifficulte", stand.transform, 0, -3, -2, 3);
		GameObject btMenu = Kit.Obj("BtMenu", stand.transform);
		Button("BtMode", btMenu.transform, -12, -1.5f, -2, 3);
		Button("BtNouvelle", btMenu.transform, -1, 0, -2);
		Button("BtCharger", btMenu.transform, -2, 1.5f, -2);
		Button("BtAchat", btMenu.transform, -19, 3, -2);
		GameObject btOp = Button("BtOptions", stand.transform, -5, -3, -3.5f);
		GameObject btManuel = Button("BtManuel", stand.transform, -20, -1.5f, -3.5f);
		GameObject btHSc = Button("BtScores", stand.transform, -6, 0, -3.5f);
		GameObject btSav = Button("BtSauver", stand.transform, -9, 1.5f, -3.5f);
		GameObject btCancel = Button("BtAnnuler", stand.transform, -13, 3, -3.5f);
		GameObject btPlay = Button("BtJouer", stand.transform, -11, 0, -5);
		Button("BtRetour", stand.transform, -8, -3, -5);
		string[] modes = { "Solo", "Psyko", "Duel" };
		// The three mode labels take systems 28, 29 and 30, all with bt 3.
		for (int m = 0; m < 3; m++) Kit.Ui<Text>("Mode" + modes[m], btMenu.transform, 28 + m, 3).text = modes[m];
		// BtRetour is left out, so it is the only button shown at first; the buttons inside btMenu
		// hide along with it.
		foreach (GameObject b in new[] { btDif, btMenu, btOp, btManuel, btHSc, btSav, btCancel, btPlay }) b.SetActive(false);
		AffBouton aff = stand.Add<AffBouton>();
		aff.BtDif = btDif;
		aff.BtOp = btOp;
		aff.BtManuel = btManuel;
		aff.BtHSc = btHSc;
		aff.BtSav = btSav;
		aff.BtCancel = btCancel;
		aff.BtMenu = btMenu;
		aff.BtPlay = btPlay;

		// Level receptors: level 1 (index 0), 2 and 3 of each colour 1-7, and the final one; their lights.
		Material[] matRecep = Kit.Mats("Recep", 5);
		// Levels 1 to 3 get seven receptors each and level 4 a single one, 22 in all. Colour 1
		// sits at x -4.8 and colour 7 at 4.8, and the rows rise from y 1 by 1.6, so level 4 is at
		// y 5.8.
		for (int niveau = 1; niveau <= 4; niveau++)
			for (int coul = 1; coul <= (niveau == 4 ? 1 : 7); coul++)
			{
				float x = niveau == 4 ? 0 : (coul - 4) * 1.6f, y = 1 + (niveau - 1) * 1.6f;
				GameObject r = Kit.Target("Recep" + niveau + "_" + coul, "Recepteur", stand.transform, x, y, 12);
				r.Clips(Kit.Clip("ReceptFP02", 1));
				RecepBonus1 rb = r.Add<RecepBonus1>();
				rb.Niveau = niveau;
				// Levels 1 and 4 both get NumNiv 0, and only levels 2 and 3 start with CadenaV 1.
				rb.NumNiv = niveau == 1 || niveau == 4 ? 0 : niveau;
				rb.NumCoul = coul;
				rb.CadenaV = niveau >= 2 && niveau <= 3 ? 1 : 0;
				rb.SphereB = Kit.Shape(r.name + "Sphere", r.transform);
				rb.SelecB = Kit.Shape(r.name + "Anneau", r.transform);
				rb.Halo = Kit.Shape(r.name + "Halo", r.transform, 0, 0, 0, false);
				rb.HaloR = Kit.Shape(r.name + "HaloR", r.transform, 0, 0, 0, false);
				// The five materials Recep0 to Recep4 go to the neutral, bonus, selected,
				// finalised and deselected states in that order.
				rb.MatNeutre = matRecep[0];
				rb.MatBonus = matRecep[1];
				rb.MatSelec = matRecep[2];
				rb.MatFinaliz = matRecep[3];
				rb.MatDeselec = matRecep[4];
				// The final receptor has no lights; each of the other 21 gets seven, one for each
				// colour.
				if (niveau == 4) continue;
				for (int c = 1; c <= 7; c++) Light("Voyant" + niveau + "_" + coul + "_" + c, r.transform, niveau, coul, c);
			}
		// The stand's own lights: one for each colour with NumNiv 0 and VoyCoul 0, then sixteen
		// with NumNiv 4 and NumCoul 0, told apart by VoyCoul 0 to 15.
		for (int c = 1; c <= 7; c++) Light("Voyant0_" + c, stand.transform, 0, c, 0);
		for (int n = 0; n <= 15; n++) Light("VoyantPsyko" + n, stand.transform, 4, 0, n);
		BCadena cadena = Kit.Obj("Cadenas", stand.transform).Add<BCadena>();
		cadena.CadenaA = Kit.Shape("CadenaA", cadena.transform, -2, 3, 11.5f);
		cadena.CadenaB = Kit.Shape("CadenaB", cadena.transform, 2, 3, 11.5f);
		cadena.CadenaA.SetActive(false);
		cadena.CadenaB.SetActive(false);

		Kit.Shape("Anneau", null, 0, 0, 18).Add<Rot>().VRotZ = -20;
		GameObject musique = Kit.Obj("Musique");
		// The music plays from the start, silent until the intro fades it in.
		AudioSource son = musique.Add<AudioSource>();
		son.volume = 0;
		son.Play();
		musique.Add<PolyPlus>().Son = son;

		BuildPanels(stand);
	}

	/// <summary>
	/// Each light starts hidden, 0.2 in front of its parent, and with Allum 1.
	/// </summary>
	static void Light(string name, Transform parent, int numNiv, int coul, int voyCoul)
	{
		VoyantB v = Kit.Shape(name, parent, 0, 0, -0.2f, false).Add<VoyantB>();
		v.NumNiv = numNiv;
		v.NumCoul = coul;
		v.VoyCoul = voyCoul;
		v.Allum = 1;
	}

	static void BuildPanels(GameObject stand)
	{
		AffCanvas canvas = stand.Add<AffCanvas>();

		GameObject options = Panel("PanneauOptions", -17);
		// Both mute toggles have no group and start off; their systems, 31 and 58, tell them
		// apart.
		Toggle(("Muet"), options.transform, 31, 0, null, false);
		Toggle(("MuetCasque"), options.transform, 58, 0, null, false);
		foreach (var s in new[] { ("VolMusique", 32), ("VolEffets", 33) })
		{
			// The two volume sliders run from -40 to 0.
			Slider slider = Kit.Ui<Slider>(s.Item1, options.transform, s.Item2);
			slider.minValue = -40;
			slider.maxValue = 0;
		}
		canvas.CanvasOp = options;

		GameObject manuel = Panel("PanneauManuel", -21);
		// Two groups are needed, so that choosing a mode doesn't switch off the chosen language;
		// Mode50 and Langue0 start on.
		ToggleGroup modes = manuel.Add<ToggleGroup>(), langues = Kit.Obj("Langues", manuel.transform).Add<ToggleGroup>();
		for (int m = 50; m <= 54; m++) Toggle("Mode" + m, manuel.transform, 45, m, modes, m == 50);
		for (int l = 0; l <= 1; l++) Toggle("Langue" + l, manuel.transform, 47, l, langues, l == 0);
		Kit.Ui<Scrollbar>("Defilement", manuel.transform, 49, 50);
		// There is one page for each of the five modes and two languages, ten in all. Each page's
		// system is its mode number and its bt is its language.
		for (int m = 50; m <= 54; m++)
			for (int l = 0; l <= 1; l++) Kit.Ui<RectTransform>("Page" + m + "_" + l, manuel.transform, m, l);
		canvas.CanvasManuel = manuel;

		GameObject achat = Kit.Obj("PanneauAchat", null, 0, 0, 8);
		// Unlike the other panels, the animated part of this one is made shut with Kit.Shut, so it
		// starts at scale zero until its opening clip plays.
		Kit.Store(Kit.Shut(Kit.PanelAnim("PanneauAchatAnim", achat.transform, -18), "TabFermeture").transform);
		canvas.CanvasAchat = achat;

		GameObject scores = Panel("PanneauScores", -10);
		Kit.Ui<RectTransform>("Tableau", scores.transform, 8);
		foreach (int s in new[] { 71, 72, 73 }) Kit.Ui<Text>("Colonne" + s, scores.transform, s);
		Kit.Ui<Scrollbar>("DefileScores", scores.transform, 13);
		Kit.Ui<Button>("EnvoiScore", scores.transform, 10);
		// This keyboard also serves the save slots below, so the sign-in fields and the slot names
		// are typed on one keyboard.
		BKeyboard keyboard = Kit.SignIn(scores.transform);
		canvas.CanvasHSc = scores;

		// The parts: the slots' texts, the load buttons (solo -4, timed -15) and the save buttons
		// (-7, -14), each group closing on its own.
		GameObject parties = Kit.Obj("PanneauParties", null, 0, 0, 8);
		parties.Add<RectTransform>();
		Transform charge = Kit.Obj("Charge", parties.transform).transform;
		Kit.PanelAnim("ChargeAnim", charge, -4);
		Kit.PanelAnim("ChargePsykoAnim", Kit.Obj("ChargePsyko", parties.transform).transform, -15);
		Transform sauve = Kit.Obj("Sauve", parties.transform).transform;
		Kit.PanelAnim("SauveAnim", sauve, -7);
		Kit.PanelAnim("SauvePsykoAnim", Kit.Obj("SauvePsyko", parties.transform).transform, -14);
		// The eight slots share their number k as bt across the score, load, name field, name and
		// info elements, so element k of each group belongs to the same save.
		for (int k = 1; k <= 8; k++)
		{
			Kit.Ui<Text>("ScorePartie" + k, parties.transform, 2, k);
			Kit.Ui<Image>("Partie" + k, charge, 3, k).gameObject.Add<Button>();
			InputField champ = Kit.Ui<InputField>("Champ" + k, parties.transform, 4, k);
			champ.gameObject.Add<Image>();
			Kit.Ui<Text>("Nom" + k, parties.transform, 5, k);
			Kit.Ui<Text>("Info" + k, parties.transform, 6, k);
			// Each save button reads the keyboard's text and has the slot's own field as TextSav.
			BtSavKeyb slot = Kit.Ui<Image>("Sauve" + k, sauve).gameObject.Add<BtSavKeyb>();
			slot.Bt = k;
			slot.TextKeyb = keyboard.TextKeyb;
			slot.TextSav = champ;
		}
		canvas.CanvasLoadSav = parties;

		GameObject quitter = Panel("PanneauQuitter", -22);
		Kit.Ui<Image>("QuitOui", quitter.transform).gameObject.Add<BText>();
		Kit.Ui<Image>("QuitNon", quitter.transform).gameObject.Add<BText>();
		Kit.Ui<Text>("Bravo", quitter.transform).text = "Bravo";
		// This panel starts inactive, unlike the others that Panel builds here.
		quitter.SetActive(false);
		canvas.CanvasWin = quitter;
	}
}
