using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// The duel scene: the round's field with the duel's lobby (sign-in, match maker, match list), the
/// game and result panels, the buy panels and the network manager.
/// </summary>
public static class Duel
{
	static GameObject Panel(string name, int system, Transform parent = null)
	{
		Image panel = Kit.Ui<Image>(name, parent, system);
		panel.gameObject.Clips(Kit.Clip("TabOuverture", 0.5f), Kit.Clip("TabFermeture 1", 0.5f));
		return panel.gameObject;
	}

	/// <summary>A panel of the match maker: it opens and shuts with the match maker's state, shut at first.</summary>
	static GameObject Lobby(string name, int system, Transform parent)
	{
		return Kit.Shut(Panel(name, system, parent), "TabFermeture 1");
	}

	static void Action(string name, Transform parent)
	{
		Kit.Ui<Image>(name, parent).gameObject.Add<BText>();
	}

	public static void Build()
	{
		Rounds.Build();
		AffCanvasDuel canvas = Kit.Obj("Lobby").Add<AffCanvasDuel>();
		// The field goes when a replay starts; a fresh one is copied from its template.
		GameObject.Find("Champ").Add<BullDep>();
		Bulle bulle = GameObject.FindGameObjectsWithTag("Bulle")[0].GetComponent<Bulle>();
		GameObject champ = Rounds.Field(bulle.BillBB, bulle.prefabExplozBul);
		champ.Add<BullDep>();

		GameObject connexion = Kit.Obj("PanneauConnexion", null, 0, 0, 8);
		connexion.SetActive(false);
		Kit.SignIn(connexion.transform);
		canvas.CanvasHSc = canvas.CanvasPseudo = connexion;

		// The match maker: opening (34), sign-in prompt (36), waiting (37), list (39), quit (35).
		GameObject match = Kit.Obj("PanneauMatch", null, 0, 0, 8);
		Transform ouvre = Lobby("OuvertureMatch", 34, match.transform).transform;
		Action("OuvreMatch", ouvre);
		Action("Retour", ouvre);
		Lobby("DemandePseudo", 36, match.transform);
		Transform attente = Lobby("Attente", 37, match.transform).transform;
		Action("Creer", attente);
		Action("Choisir", attente);
		Transform quitte = Lobby("Quitter", 35, match.transform).transform;
		Action("QuitterAttente", quitte);
		Transform liste = Lobby("ListeMatchs", 39, match.transform).transform;
		Action("Rafraichir", liste);
		RectTransform lignes = Kit.Ui<RectTransform>("Lignes", liste);
		Kit.Ui<RectTransform>("Volet", match.transform, 24);
		canvas.CanvasMatchM = match;
		GameObject chargement = Kit.Obj("PanneauChargement", null, 0, 0, 8);
		chargement.SetActive(false);
		Kit.PanelAnim("ChargementAnim", chargement.transform, -47);
		canvas.CanvasLoadP = chargement;

		GameObject ligne = Kit.Ui<Image>("LigneMatch", null, 38).gameObject;
		ligne.Add<Button>();
		Kit.Ui<Image>("LigneFond", ligne.transform);
		Kit.Ui<Text>("LigneNom", ligne.transform);
		GameObject reseau = Kit.Obj("Reseau");
		NetworkManager manager = reseau.Add<NetworkManager>();
		manager.matchHost = GameObject.Find("Bmenu").GetComponent<Bmenu>().Serveur;
		GameObject joueur = Kit.Shape("Joueur");
		joueur.Add<PlayerControl>();
		manager.playerPrefab = Engine.Prefab(joueur);
		NetWorkControl control = reseau.Add<NetWorkControl>();
		control.manager = manager;
		control.ListMatch = lignes;
		control.PrefabBtMatch = Engine.Prefab(ligne);
		control.PrefabChamp = Engine.Prefab(champ);

		// The round's panels: names, gauges and colours left of both players; the result.
		GameObject jeu = Kit.Obj("PanneauJeu", null, 0, 4, 8);
		jeu.SetActive(false);
		Kit.Ui<Text>("MonPseudo", jeu.transform, -2);
		Kit.Ui<Text>("PseudoAdversaire", jeu.transform, -1);
		for (int g = 14; g <= 17; g++) Kit.Ui<Image>("Jauge" + g, jeu.transform, g);
		for (int c = 0; c < 7; c++)
		{
			Kit.Ui<Image>("Couleur" + c, jeu.transform, 20, c);
			Kit.Ui<Image>("CouleurAdversaire" + c, jeu.transform, 21, c);
		}
		canvas.CanvasJeu = jeu;
		GameObject score = Kit.Obj("PanneauScore", null, 0, 2, 8);
		score.SetActive(false);
		Kit.Ui<Text>("Victoire", score.transform, 18).text = "Victoire";
		Kit.Ui<Text>("Defaite", score.transform, 19).text = "Défaite";
		score.transform.GetChild(0).GetComponent<Text>().enabled = score.transform.GetChild(1).GetComponent<Text>().enabled = false;
		Transform quitDuel = Panel("QuitterDuel", 22, score.transform).transform;
		Action("QuitteDuel", quitDuel);
		Panel("Rejouer", 23, score.transform).Add<Button>();
		Kit.Ui<Image>("RejouerFond", score.transform, 23, 1);
		Kit.Ui<Text>("RejouerTexte", score.transform, 23, 2).text = "Rejouer";
		for (int p = 1; p <= 3; p++)
		{
			Kit.Ui<Image>("Manche" + p, score.transform, 56, p).enabled = false;
			Kit.Ui<Image>("MancheAdversaire" + p, score.transform, 57, p).enabled = false;
		}
		canvas.CanvasScore = score;

		// The duel allowance (43, 42) and the buy panel with the store's button.
		GameObject acha = Kit.Obj("PanneauLimite", null, 0, -2, 8);
		acha.SetActive(false);
		Transform limite = Kit.Ui<Image>("Limite", acha.transform, 43).transform;
		Kit.Ui<Text>("LimiteTexte", limite, 42);
		Action("Acheter", limite);
		Action("RetourLimite", limite);
		Kit.Ui<Image>("LimiteBouton", limite);
		canvas.CanvasBuy = acha;
		GameObject achat = Kit.Obj("PanneauAchat", null, 0, 0, 8);
		achat.SetActive(false);
		Kit.Store(achat.transform);
		canvas.CanvasAchat = achat;
	}
}
