using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// What the scenes are made of: plain objects with blank art, the engine's part of the game.
/// </summary>
public static class Kit
{
	/// <summary>The game's shared state, with its mixer and the online server's address (BUBULLE_SERVER,
	/// by default this machine's stand-in server).</summary>
	public static Bmenu Menu()
	{
		Bmenu b = Obj("Bmenu").Add<Bmenu>();
		b.Mixeur = new AudioMixer();
		b.Serveur = Environment.GetEnvironmentVariable("BUBULLE_SERVER") ?? "http://127.0.0.1:8642/";
		return b;
	}

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static Material Mat(string name)
	{
		return new Material(name);
	}

	public static Material[] Mats(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Mat(name + i)).ToArray();
	}

	/// <summary>A visible thing: a renderer with its own blank material.</summary>
	public static GameObject Shape(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool shown = true)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.Add<Renderer>().sharedMaterial = Mat(name);
		go.GetComponent<Renderer>().enabled = shown;
		return go;
	}

	/// <summary>A shape that a shot can hit.</summary>
	public static GameObject Target(string name, string tag, Transform parent, float x, float y, float z)
	{
		GameObject go = Shape(name, parent, x, y, z);
		go.tag = tag;
		go.Add<BoxCollider>();
		go.Add<AudioSource>();
		return go;
	}

	public static GameObject Trigger(string name, Transform parent, float x, float y, float z, float sx, float sy, float sz)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.transform.localScale = new Vector3(sx, sy, sz);
		go.Add<BoxCollider>().isTrigger = true;
		go.Add<AudioSource>();
		return go;
	}

	public static Animation Clips(this GameObject go, params (string name, float length, bool loop, (float, string)[] events)[] clips)
	{
		Animation a = go.GetComponent<Animation>() ?? go.Add<Animation>();
		foreach (var c in clips) a.AddClip(c.name, c.length, c.loop, c.events);
		return a;
	}

	public static (string, float, bool, (float, string)[]) Clip(string name, float length, bool loop = false, params (float, string)[] events)
	{
		return (name, length, loop, events);
	}

	/// <summary>A panel's animated part: opening and closing clips, the closing one ending with FermeTab.</summary>
	public static GameObject PanelAnim(string name, Transform panel, int bt)
	{
		GameObject go = Obj(name, panel);
		go.Add<AudioSource>();
		go.Clips(Clip("TabOuverture", 0.5f), Clip("TabFermeture", 0.5f, false, (0.5f, "FermeTab")), Clip("TabFermeture 1", 0.5f));
		go.Add<MenuBBt>().Bt = bt;
		return go;
	}

	/// <summary>A panel that its opening clip brings up and its closing clips shut: on the engine the
	/// scene holds it shut until it opens.</summary>
	public static GameObject Shut(GameObject go, params string[] closings)
	{
		Animation a = go.GetComponent<Animation>();
		a.Pose("TabOuverture", Vector3.one);
		foreach (string c in closings) a.Pose(c, Vector3.zero);
		go.transform.localScale = Vector3.zero;
		return go;
	}

	public static T Ui<T>(string name, Transform parent, int system = 0, int bt = 0) where T : Component
	{
		GameObject go = Obj(name, parent);
		go.Add<RectTransform>();
		T c = go.Add<T>();
		if (c is Text) ((Text)(object)c).text = string.Empty;
		go.Add<AudioSource>();
		if (system != 0 || bt != 0)
		{
			BText b = go.Add<BText>();
			b.System = system;
			b.Bt = bt;
		}
		return c;
	}

	/// <summary>A copy template of a burst: it removes itself after a second.</summary>
	public static GameObject Burst(string name)
	{
		GameObject go = Shape(name);
		go.Add<TimeDestruc>().timeOut = 1;
		return Engine.Prefab(go);
	}

	public static GameObject[] Bursts(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Burst(name + i)).ToArray();
	}

	public static GameObject Laser(string name)
	{
		GameObject go = Shape(name);
		go.Add<Lazer>();
		return Engine.Prefab(go);
	}

	/// <summary>The digits of one reading: one renderer a place, its texture strip moved by BScore.</summary>
	public static void Digits(string name, Transform parent, int system, int places, float y)
	{
		for (int p = 0, val = 1; p < places; p++, val *= 10)
		{
			GameObject d = Shape(name + val, parent, -p * 0.6f, y, 14);
			BScore s = d.Add<BScore>();
			s.System = system;
			s.val = val;
		}
	}

	/// <summary>The sign-in fields of a panel (pseudo, password, their prompt and errors) and the
	/// on-screen keyboard that writes into them.</summary>
	public static BKeyboard SignIn(Transform panel)
	{
		InputField pseudo = Ui<InputField>("Pseudo", panel, 9, 1);
		InputField passe = Ui<InputField>("MotDePasse", panel, 9, 2);
		Ui<RectTransform>("Connexion", panel, -10);
		Ui<Image>("Erreur", panel, 11, 1);
		Text erreurPasse = Ui<Text>("ErreurPasse", panel, 11, 2);
		erreurPasse.text = "Wrong password";
		erreurPasse.enabled = false;
		Ui<Text>("ErreurPartie", panel, 11, 3).enabled = false;
		Ui<Image>("FondPasse", panel, 44, 2);
		GameObject clavier = Obj("Clavier");
		BKeyboard keyboard = clavier.Add<BKeyboard>();
		keyboard.Clavier = Shape("Touches", clavier.transform, 0, -2, 6);
		keyboard.CanvasK = Obj("EcranClavier", clavier.transform);
		keyboard.TextKeyb = Ui<Text>("TexteClavier", keyboard.CanvasK.transform);
		keyboard.TextPseudo = pseudo;
		keyboard.TextPassw = passe;
		keyboard.Clavier.SetActive(false);
		keyboard.CanvasK.SetActive(false);
		return keyboard;
	}

	/// <summary>The buy panel's content: the store's button, whose answer the BText 55 text shows.</summary>
	public static void Store(Transform panel)
	{
		Text texteAchat = Ui<Text>("TexteAchat", panel, 55);
		IAPButton magasin = Ui<IAPButton>("Magasin", panel);
		magasin.productId = "deverrouillage";
		magasin.onPurchaseComplete.AddListener(() => texteAchat.text = "BUY");
		magasin.onPurchaseFailed.AddListener(() => texteAchat.text = "Error");
		Ui<Image>("AnnulerAchat", panel).gameObject.Add<BText>();
	}
}
