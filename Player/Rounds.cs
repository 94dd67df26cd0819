using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round scenes: the solo round (Bubulle), the timed round (BubulleCrono) and the field of the
/// duel (BubulleDuel adds its lobby to it).
/// </summary>
public static class Rounds
{
	/// <summary>Bubbles of the field: 12 x 8 on two layers, NumDep 0, 1, 2 and so on.</summary>
	public const int Columns = 12, Rows = 8, Layers = 2;

	public static void Build()
	{
		Kit.Menu();
		Kit.Obj("Ciel").Add<Intro>().MatSky = Kit.Mats("Ciel", 16);

		Transform panneau = Kit.Obj("Tableau", null, 0, 6, 0).transform;
		Kit.Digits("Score", panneau, 0, 7, 2);
		Kit.Digits("Chrono", panneau, 1, 3, 1);
		Kit.Digits("Multi", panneau, 2, 3, 0);

		Material[] matBul = Kit.Mats("Bulle", 7);
		GameObject[] explozBul = Kit.Bursts("ExplozBulle", 9);
		GameObject[] bonus = new GameObject[9];
		bonus[7] = Ball(7, matBul, explozBul, bonus);
		bonus[8] = Ball(8, matBul, explozBul, bonus);
		GameObject[] sphereBul = Enumerable.Range(0, 9).Select(c => c < 7 ? Ball(c, matBul, explozBul, bonus) : bonus[c]).ToArray();

		GameObject cam = Kit.Obj("Camera");
		cam.Add<AudioSource>();
		cam.Add<MouseGyros>();
		cam.Add<Cam>();
		GameObject viz = Kit.Obj("Viz", null, 0, 0, 10);
		GameObject cible = Kit.Shape("Cible", viz.transform);
		cible.Add<BCible>();
		Tir tir = cam.Add<Tir>();
		tir.Viz = viz;
		tir.Cible = cible;
		tir.cam = cam.transform;
		tir.matBul = matBul;
		tir.prefabExploz = Kit.Burst("Exploz");
		tir.prefabExplozBul = explozBul;
		tir.prefabLazer = Enumerable.Range(0, 7).Select(c => Kit.Laser("Lazer" + c)).ToArray();
		tir.prefabColliT = Colli("ColliT", 0, 0.6f);
		tir.prefabColliB = Colli("ColliB", 1, 1.6f);
		GameObject multi = Kit.Obj("Multiplicateur");
		for (int i = 0; i < 3; i++) Kit.Shape("MultiChiffre" + i, multi.transform);
		multi.Add<Multi>();
		tir.prefabMulti = Engine.Prefab(multi);

		Field(bonus, explozBul);
		GameObject fond = Kit.Obj("Fond", null, 0, 0, 17);
		fond.transform.localScale = new Vector3(40, 40, 1);
		fond.Add<BoxCollider>();

		// The ring turns the emitter around the field, and opposite it, out of the balls' way, the
		// warning zone and nearer the overflow zone, which a pile of balls grown that far meets.
		GameObject anneau = Kit.Obj("Anneau");
		anneau.Add<Rot>().VRotZ = -30;
		GameObject emetteur = Kit.Obj("Emetteur", anneau.transform, 0, 3, 3.5f);
		emetteur.Add<AudioSource>();
		emetteur.Clips(Kit.Clip("BilleMekaE", 4, true, (2f, "EmettBulle")), Kit.Clip("BilleMekaM", 3, true, (1.5f, "EmettBulle")),
			Kit.Clip("BilleMekaH", 2, true, (1f, "EmettBulle")));
		BulleEmett emett = emetteur.Add<BulleEmett>();
		emett.prefabSphereBul = sphereBul;
		emett.prefabExplozBul = explozBul;
		Kit.Trigger("Alerte", anneau.transform, 0, -3, 8, 2, 2, 1).Add<TrigerBull>().System = 1;
		Kit.Trigger("Debordement", anneau.transform, 0, -3, 4, 2, 2, 1).Add<TrigerBull>().System = 0;

		GameObject recep = Kit.Shape("Recepteur", null, 0, -6, 12);
		recep.tag = "Recepteur";
		recep.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		recep.Add<SphereCollider>();
		recep.Add<AudioSource>();
		var notes = new[] { (0.5f, "PlayNote"), (1f, "PlayNote"), (1.5f, "PlayNote") };
		var notesFin = new[] { (0.2f, "PlayNoteFin"), (0.6f, "PlayNoteFin"), (1f, "PlayNoteFin"), (1.4f, "PlayNoteFin") };
		recep.Clips(Kit.Clip("ReceptCrono", 2, false, notes), Kit.Clip("ReceptFP", 2, false, notesFin), Kit.Clip("ReceptFP01", 2, false, notesFin),
			Kit.Clip("ReceptDP", 1), Kit.Clip("ReceptRePlay", 1));
		Recepteur r = recep.Add<Recepteur>();
		r.prefabExplozBul = explozBul;
		r.DerMatBul = Kit.Mats("Recepteur", 8);
		r.Sphere = Kit.Shape("RecepteurSphere", recep.transform);
		r.Alarm = Kit.Shape("RecepteurAlarme", recep.transform, 0, 0, 0, false);
		r.Halo = Kit.Shape("RecepteurHalo", recep.transform, 0, 0, 0, false);

		// Each colour's lights: not yet won (Allum 0), won (Allum 1), and its black hole (Allum -1).
		for (int c = 1; c <= 7; c++)
			foreach (int allum in new[] { 0, 1, -1 })
			{
				GameObject v = Kit.Shape("VoyantC" + c + (allum == 0 ? "Eteint" : allum == 1 ? "Allume" : "Noir"), recep.transform, c - 4, -1.5f, 0, allum == 0);
				v.Add<AudioSource>();
				VoyantC vc = v.Add<VoyantC>();
				vc.NumCoul = c;
				vc.Allum = allum;
			}

		Music();
		GameObject fin = Kit.Obj("PanneauFin", null, 0, 2, 8);
		fin.SetActive(false);
		fin.Add<RectTransform>();
		Text gagne = Kit.Ui<Text>("Gagne", fin.transform, 18);
		gagne.text = "Gagné";
		gagne.enabled = false;
		Text perdu = Kit.Ui<Text>("Perdu", fin.transform, 19);
		perdu.text = "Perdu";
		perdu.enabled = false;
		ScoreDuel resultat = Kit.Obj("Resultat").Add<ScoreDuel>();
		resultat.cq = fin;
		resultat.System = 0;
		GameObject pause = Kit.Shape("Pause", null, 0, 0, 9, false);
		pause.Add<MenuBBt>().Bt = 10;
	}

	/// <summary>A ball's body: it waits for gravity, which calibration turns toward the field.</summary>
	static GameObject Sphere(string name, string tag, Transform parent, float x, float y, float z)
	{
		GameObject go = Kit.Shape(name, parent, x, y, z);
		go.tag = tag;
		go.Add<SphereCollider>();
		go.Add<Rigidbody>().useGravity = false;
		go.Add<AudioSource>();
		return go;
	}

	/// <summary>A copy template of an emitted ball: colours 0-6, the bonus balls 7 and 8.</summary>
	static GameObject Ball(int c, Material[] matBul, GameObject[] explozBul, GameObject[] bonus)
	{
		GameObject go = Sphere("Bille" + c, "Bulle" + c, null, 0, 0, 0);
		if (c < 7)
		{
			go.GetComponent<Renderer>().sharedMaterial = matBul[c];
			Bulle b = go.Add<Bulle>();
			b.Couleur = c;
			b.prefabExplozBul = explozBul;
			b.BillBB = bonus;
		}
		else go.Add<BulleB>().Exploz = explozBul[c];
		return Engine.Prefab(go);
	}

	static GameObject Colli(string name, int systeme, float radius)
	{
		GameObject go = Kit.Obj(name);
		SphereCollider s = go.Add<SphereCollider>();
		s.isTrigger = true;
		s.radius = radius;
		Colli c = go.Add<Colli>();
		c.systeme = systeme;
		c.prefabColli = go;
		return Engine.Prefab(go);
	}

	/// <summary>The bubble field, in front of the back wall; it grows at the start of the round.</summary>
	public static GameObject Field(GameObject[] bonus, GameObject[] explozBul)
	{
		GameObject champ = Kit.Obj("Champ");
		int n = 0;
		for (int l = 0; l < Layers; l++)
			for (int y = 0; y < Rows; y++)
				for (int x = 0; x < Columns; x++, n++)
				{
					GameObject b = Sphere("Bulle" + n, "Bulle", champ.transform, (x - (Columns - 1) / 2f) * 1.05f, (y - (Rows - 1) / 2f) * 1.05f, 14.05f - l * 1.05f);
					b.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
					Bulle bulle = b.Add<Bulle>();
					bulle.NumDep = n;
					bulle.BillBB = bonus;
					bulle.prefabExplozBul = explozBul;
				}
		return champ;
	}

	/// <summary>The music: six voices, filtered (BiQuad) and stepped (BbtPolySon), that ModulsonPlay mixes,
	/// and the closing tune (loop 9), silent until the round ends.</summary>
	static void Music()
	{
		GameObject musique = Kit.Obj("Musique");
		for (int i = 0; i < 6; i++)
		{
			GameObject voix = Kit.Obj("Voix" + i, musique.transform);
			AudioSource son = voix.Add<AudioSource>();
			if (i < 3) son.Play();
			if (i == 1 || i == 3 || i == 5) voix.Add<BiQuad>();
			if (i >= 3) Voice(voix, i, 0, 1000);
		}
		musique.Add<ModulsonPlay>().VariableA = 120;
		Voice(Kit.Obj("Final"), 9, 1000, 0);
	}

	static void Voice(GameObject go, int num, int retard, int stop)
	{
		BbtPolySon poly = go.Add<BbtPolySon>();
		poly.Num = num;
		poly.Poly = 8;
		poly.VRotZ = 90;
		poly.RetardPoly = retard;
		poly.StopPoly = stop;
		poly.Son = go.GetComponent<AudioSource>() ?? go.Add<AudioSource>();
		poly.TabtPich = new float[] { 1, 0, 1.2f, 0, 1.5f, 1.2f, 0, 2 };
	}
}
