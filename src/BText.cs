/*
 * A single MonoBehaviour drives many different UI widgets. The integer field System picks which
 * behaviour an instance takes, and Bt serves as that instance's slot, index or sub-option. Start
 * reads saved-slot counts and settings from PlayerPrefs and sets each widget's first visibility,
 * text or value. Update polls static fields on Bmenu, Tir and Cam every frame and shows, hides,
 * scales, recolours, animates or destroys the widget as those fields change. The parameterless
 * public methods mostly write flags into Bmenu for other scripts to act on, and Ty and TNum latch
 * state so one-shot sounds and animations fire once per change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityEngine.SceneManagement;

[Serializable]
public class BText : MonoBehaviour
{
	/// <summary>
	/// Per-instance selector whose meaning depends on System: a save-slot number, 2 for an image or
	/// 3 for a text in branches 28-30, a manual mode or language id, a bullet index into Tir
	/// arrays, or a latch. Branch 49 overwrites it with the last seen TabManuelMode.
	/// </summary>
	public int Bt;
	/// <summary>
	/// Chooses which branch of Start and Update this instance runs; inside this class the name
	/// System resolves to this field rather than the namespace.
	/// </summary>
	public int System;
	/// <summary>
	/// Component references below are fetched again with GetComponent just before each use, so none
	/// of them is relied on to persist between frames.
	/// </summary>
	private Image ImagS;
	private Text TextS;
	private InputField InputFS;
	private Button BoutonS;
	private Toggle ToggleM;
	private Slider SliderM;
	private Scrollbar ScrollbarB;
	/// <summary>
	/// Count of saved slots loaded in Start; slot widgets compare their Bt against it to decide
	/// what to show.
	/// </summary>
	private int NbPartSave;
	/// <summary>
	/// Holds the score handed to TabAffScor, and in branches 8/71-73, 11 and 13 doubles as a latch
	/// so a change is applied once.
	/// </summary>
	private int TNum;
	/// <summary>
	/// Latch set to 1 once this slot row has reacted to a nonzero Bmenu.BBt, and cleared when BBt
	/// returns to 0.
	/// </summary>
	private int BBtt;
	/// <summary>
	/// Float latch (0 or 1) for one-shot sounds and open/close animations; some branches store a
	/// bar width, scroll value or row height in it instead.
	/// </summary>
	private float Ty;
	private string SavText = string.Empty;

	public void Start()
	{
		// Stretches the rect to the full screen size; Update later forces its x scale to 0 every
		// frame.
		if (System == 46) {
			RectTransform rectTransform = (RectTransform)GetComponent(typeof(RectTransform));
			rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
		}
		// Mode 2 in scene test 1 keeps a separate slot count; a stored 0 (also what PlayerPrefs
		// returns for a missing key) is replaced by a default of 14.
		if (Bmenu.ModeJ == 1 || Bmenu.TestSc == -1) {
			NbPartSave = PlayerPrefs.GetInt("NbPartSav");
		}
		if (Bmenu.ModeJ == 2 && Bmenu.TestSc == 1) {
			if (PlayerPrefs.GetInt("NbPartSavPsyko") != 0) {
				NbPartSave = PlayerPrefs.GetInt("NbPartSavPsyko");
			} else {
				PlayerPrefs.SetInt("NbPartSavPsyko", 14);
				NbPartSave = 14;
			}
		}
		// Only one of the two manual-mode tabs survives: the other is destroyed and TabManuelMode
		// points at the one kept.
		if (Bmenu.TestSc == 1) {
			if (Bmenu.ModeJ == 2 && System == 51) {
				Bmenu.TabManuelMode = 52;
				UnityEngine.Object.Destroy(gameObject);
			}
			if (Bmenu.ModeJ == 1 && System == 52) {
				Bmenu.TabManuelMode = 51;
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		if (System == 1) {
			TextS = GetComponent<Text>();
			TextS.text = Bmenu.pseudo;
			// Disabling the script stops Update from running on this label once the pseudo is
			// written.
			GetComponent<BText>().enabled = false;
		}
		if (System == 2) {
			TextS = GetComponent<Text>();
			// Only filled slots show a score: with NbPartSave 3, Bt 1 to 3 pass (0..2 < 3) and Bt
			// 4 fails (3 < 3 is false).
			if (Bt - 1 < NbPartSave) {
				TNum = PlayerPrefs.GetInt(RuntimeServices.op_Addition(Bt, "ScoreGame"));
				TabAffScor();
			}
		}
		if (System == 3) {
			ImagS = GetComponent<Image>();
			BoutonS = GetComponent<Button>();
			// Load buttons beyond the saved count are hidden and made unclickable; with NbPartSave
			// 3, Bt 4 is hidden.
			if (Bt > NbPartSave) {
				ImagS.enabled = false;
				BoutonS.enabled = false;
			}
		}
		if (System == -33) {
			ImagS = GetComponent<Image>();
			BoutonS = GetComponent<Button>();
			if (Bt > PlayerPrefs.GetInt("NbPartSavPsyko")) {
				ImagS.enabled = false;
				BoutonS.enabled = false;
			}
		}
		if (System == 4) {
			ImagS = GetComponent<Image>();
			InputFS = GetComponent<InputField>();
			// The slot just past the last save keeps its input so a new name can be typed: with
			// NbPartSave 3, Bt 4 gives 3 > 3, false, and stays enabled, while Bt 5 is hidden.
			if (Bt - 1 > NbPartSave) {
				ImagS.enabled = false;
				InputFS.enabled = false;
			}
		}
		// Both kinds hide past the first empty slot; only kind 5 loads the saved name, so kind 6
		// keeps whatever text it has.
		if (System == 5 || System == 6) {
			TextS = GetComponent<Text>();
			if (Bt - 1 > NbPartSave) {
				TextS.enabled = false;
			}
			if (Bt - 1 < NbPartSave && System == 5) {
				TextS.text = PlayerPrefs.GetString(RuntimeServices.op_Addition(Bt, "Name"));
			}
		}
		if (System == -5) {
			TextS = GetComponent<Text>();
			if (Bt - 1 < PlayerPrefs.GetInt("NbPartSavPsyko")) {
				TextS.text = PlayerPrefs.GetString(RuntimeServices.op_Addition(Bt, "Name"));
			}
		}
		if (System == -22) {
			TextS = GetComponent<Text>();
			if (Bt - 1 < PlayerPrefs.GetInt("NbPartSavPsyko")) {
				TNum = PlayerPrefs.GetInt(RuntimeServices.op_Addition(Bt, "ScoreGame"));
				TabAffScor();
			}
		}
		if (System == 9) {
			InputFS = GetComponent<InputField>();
			if (Bmenu.pseudo != string.Empty && Bt == 1) {
				InputFS.text = Bmenu.pseudo;
			}
			if (Bmenu.motdepasse != string.Empty && Bt == 2) {
				InputFS.text = Bmenu.motdepasse;
			}
		}
		if (System == 31) {
			ToggleM = GetComponent<Toggle>();
			if (AudioListener.pause) {
				ToggleM.isOn = true;
			} else {
				ToggleM.isOn = false;
			}
		}
		if (System == 32) {
			// The saved volume is truncated to an int before being stored in Bmenu, and the slider
			// then starts from Bmenu's value.
			if (!RuntimeServices.EqualityOperator(PlayerPrefs.GetFloat("VolMusic"), null)) {
				Bmenu.VolZic = (int)PlayerPrefs.GetFloat("VolMusic");
			}
			SliderM = GetComponent<Slider>();
			SliderM.value = Bmenu.VolZic;
		}
		if (System == 33) {
			if (!RuntimeServices.EqualityOperator(PlayerPrefs.GetFloat("VolSfx"), null)) {
				Bmenu.VolFX = (int)PlayerPrefs.GetFloat("VolSfx");
			}
			SliderM = GetComponent<Slider>();
			SliderM.value = Bmenu.VolFX;
		}
		if (System == 43 && Bmenu.Verouil == 1) {
			UnityEngine.Object.Destroy(transform.parent.gameObject);
		}
		// Mirrors branch 31: the toggle shows on while audio is paused.
		if (System == 58) {
			ToggleM = GetComponent<Toggle>();
			if (!AudioListener.pause) {
				ToggleM.isOn = false;
			}
			if (AudioListener.pause) {
				ToggleM.isOn = true;
			}
		}
	}

	/// <summary>
	/// Runs every enabled instance each frame; each branch keys on System, so an instance acts only
	/// in the blocks matching its kind.
	/// </summary>
	public void Update()
	{
		// A label reading "BUY" unlocks the purchase (Verouil 1) and clears the duel limit; an
		// "Error" text is reset to "..." once the buy tab closes.
		if (System == 55 && Bmenu.Verouil == 0) {
			TextS = GetComponent<Text>();
			if (TextS.text == "BUY") {
				Bmenu.LimitDuel = 0;
				Bmenu.TabBuy = 0;
				Bmenu.Verouil = 1;
			}
			if (TextS.text == "Error" && Bmenu.TabBuy == 0) {
				TextS.text = "...";
			}
		}
		if (Bmenu.TestSc == 0 || Bmenu.TestSc == 2) {
			// Ty stays 1 after the first frame, so the win or lose banner sound plays once rather
			// than every frame.
			if (System == 18 && Bmenu.WinLose == 1 && Ty == 0) {
				TextS = GetComponent<Text>();
				TextS.enabled = true;
				GetComponent<AudioSource>().Play();
				Ty = 1;
			}
			if (System == 19 && Bmenu.WinLose == -1 && Ty == 0) {
				TextS = GetComponent<Text>();
				TextS.enabled = true;
				GetComponent<AudioSource>().Play();
				Ty = 1;
			}
		}
		if (System == 46) {
			transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
		}
		// A manual page is shown only when its System matches the chosen mode and its Bt matches
		// the chosen language, with Bt 3 shown for every language; all other pages are collapsed
		// to zero width.
		if (Bmenu.TabManual >= 1 && (System == 50 || System == 51 || System == 52 || System == 53 || System == 54) && ((Bmenu.TabManuelLangue == Bt || Bt == 3) && Bmenu.TabManuelMode == System)) {
			transform.localScale = new Vector3(x: 1, y: transform.localScale.y, z: transform.localScale.z);
		} else if (Bmenu.TabManual >= 1 && (System == 50 || System == 51 || System == 52 || System == 53 || System == 54)) {
			transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
		}
		// While the manual is closed its toggles are reset to the defaults BtPanoLoad sets: mode
		// 50 on and modes 51-54 off, language 0 on and language 1 off.
		if (Bmenu.TabManual == 0 && ((Bt == 51 || Bt == 52 || Bt == 53 || Bt == 54) && System == 45 || Bt == 1 && System == 47)) {
			ToggleM = GetComponent<Toggle>();
			ToggleM.isOn = false;
		}
		if (Bmenu.TabManual == 0 && (Bt == 50 && System == 45 || Bt == 0 && System == 47)) {
			ToggleM = GetComponent<Toggle>();
			ToggleM.isOn = true;
		}
		// Copying TabManuelMode into Bt makes the scroll-to-top happen once per mode change
		// instead of pinning the bar every frame.
		if (System == 49 && Bmenu.TabManuelMode != Bt) {
			ScrollbarB = GetComponent<Scrollbar>();
			ScrollbarB.value = 1;
			Bt = Bmenu.TabManuelMode;
		}
		// Slider value is truncated into Bmenu each time it differs, so dragging to 7.6 stores 7.
		if (System == 32) {
			SliderM = GetComponent<Slider>();
			if (SliderM.value != Bmenu.VolZic) {
				Bmenu.VolZic = (int)SliderM.value;
			}
		}
		if (System == 33) {
			SliderM = GetComponent<Slider>();
			if (SliderM.value != Bmenu.VolFX) {
				Bmenu.VolFX = (int)SliderM.value;
			}
		}
		// When Bmenu.BBt names a slot, every other slot input is hidden and the named slot's score
		// label shows the current game score. Inputs past NbPartSave+1 never latch and are simply
		// hidden again each frame.
		if (BBtt == 0 && Bmenu.BBt != 0) {
			if (System == 4 && Bmenu.BBt != Bt) {
				ImagS = GetComponent<Image>();
				InputFS = GetComponent<InputField>();
				ImagS.enabled = false;
				InputFS.enabled = false;
			}
			if (System == 2 && Bmenu.BBt == Bt) {
				TextS = GetComponent<Text>();
				TNum = Bmenu.ScorGame;
				TabAffScor();
				BBtt = 1;
			}
			if (System == 4 && Bt - 1 <= NbPartSave) {
				BBtt = 1;
			}
		}
		// When BBt drops back to 0, latched inputs are shown again with emptied text and score
		// labels return to the saved score for their slot.
		if (BBtt == 1 && Bmenu.BBt == 0) {
			if (System == 4) {
				ImagS = GetComponent<Image>();
				InputFS = GetComponent<InputField>();
				ImagS.enabled = true;
				InputFS.enabled = true;
				InputFS.text = string.Empty;
			}
			if (System == 2) {
				TextS = GetComponent<Text>();
				TNum = PlayerPrefs.GetInt(RuntimeServices.op_Addition(Bt, "ScoreGame"));
				TabAffScor();
			}
			BBtt = 0;
		}
		// On connecterreur 3 the score columns copy their text once and size to 20.666 per line
		// plus one, so nLignes 9 gives a height of 206.66; TNum is reset when the connection state
		// returns to 0.
		if (System == 8 || System == 71 || System == 72 || System == 73) {
			if (Bmenu.connecterreur == 3 && TNum == 0) {
				if (System == 71) {
					TextS = GetComponent<Text>();
					TextS.text = Bmenu.T1Score;
				}
				if (System == 72) {
					TextS = GetComponent<Text>();
					TextS.text = Bmenu.T2Score;
				}
				if (System == 73) {
					TextS = GetComponent<Text>();
					TextS.text = Bmenu.T3Score;
				}
				Ty = 20.666f * (Bmenu.nLignes + 1);
				RectTransform rectTransform = GetComponent<RectTransform>();
				Vector2 sizeDelta = rectTransform.sizeDelta;
				sizeDelta.y = Ty;
				rectTransform.sizeDelta = sizeDelta;
				TNum = 1;
			}
			if (Bmenu.connecterreur == 0) {
				TNum = 0;
			}
		}
		// Branches 28, 29 and 30 each highlight one game mode (ModeJ 1, 2 or 3) by enabling the
		// image (Bt 2) or text (Bt 3) and disabling them for any other mode.
		if (System == 28) {
			if (Bmenu.ModeJ == 1) {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = true;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = true;
				}
			} else {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = false;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = false;
				}
			}
		}
		if (System == 29) {
			if (Bmenu.ModeJ == 2) {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = true;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = true;
				}
			} else {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = false;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = false;
				}
			}
		}
		if (System == 30) {
			if (Bmenu.ModeJ == 3) {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = true;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = true;
				}
			} else {
				if (Bt == 2) {
					ImagS = GetComponent<Image>();
					ImagS.enabled = false;
				}
				if (Bt == 3) {
					TextS = GetComponent<Text>();
					TextS.enabled = false;
				}
			}
		}
		if (System == 44) {
			ImagS = GetComponent<Image>();
			// The background hides while either keyboard entry is active, and opening the password
			// entry clears VerifPass to 0.
			if (Bmenu.BtPassw == 1 || Bmenu.BtPseudo == 1) {
				ImagS.enabled = false;
				if (Bmenu.BtPassw == 1) {
					Bmenu.VerifPass = 0;
				}
			} else {
				ImagS.enabled = true;
			}
		}
		// The password row is shown while the pseudo is being edited or either credential is
		// empty; otherwise it is collapsed, except in scene test 3 where its scale is left
		// unchanged.
		if ((System == 9 || System == 44) && Bt == 2) {
			if (Bmenu.ModifPseudo == 1 || Bmenu.pseudo == string.Empty || Bmenu.motdepasse == string.Empty) {
				transform.localScale = new Vector3(x: 1, y: transform.localScale.y, z: transform.localScale.z);
			} else if (Bmenu.TestSc != 3) {
				transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
			}
		}
		if (System == 10) {
			// The save button appears at 0.48 width only if no keyboard is open, both credentials
			// are set, the score beats BestScore, the password is verified, the pseudo is not
			// being edited, and the slot has no owner or is owned by this pseudo.
			if (Bmenu.BtPseudo == 0 && Bmenu.BtPassw == 0 && Bmenu.pseudo != string.Empty && Bmenu.motdepasse != string.Empty && Bmenu.BestScore < Bmenu.ScorGame && Bmenu.VerifPass >= 1 && Bmenu.ModifPseudo != 1 && (PlayerPrefs.GetString(RuntimeServices.op_Addition(Bmenu.NamPart, "Pseudo")) == string.Empty || PlayerPrefs.GetString(RuntimeServices.op_Addition(Bmenu.NamPart, "Pseudo")) == Bmenu.pseudo)) {
				transform.localScale = new Vector3(x: 0.48f, y: transform.localScale.y, z: transform.localScale.z);
			} else {
				transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
			}
		}
		if (System == -10) {
			if (Bmenu.BtPseudo == 1 || Bmenu.BtPassw == 1 || Bmenu.ModifPseudo != 1 && Bmenu.pseudo != string.Empty && Bmenu.motdepasse != string.Empty) {
				transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
			} else {
				transform.localScale = new Vector3(x: 0.48f, y: transform.localScale.y, z: transform.localScale.z);
			}
		}
		// Error indicators: Bt 1 shows for any negative VerifPass, Bt 2 for -1 and Bt 3 for -2,
		// the last naming the slot owner. TNum 1 means shown and 2 means hidden, so each switch is
		// applied once; any open keyboard hides them.
		if (System == 11) {
			if (TNum != 1 && Bt == 1 && Bmenu.VerifPass < 0 && Bmenu.BtPseudo == 0 && Bmenu.BtPassw == 0) {
				ImagS = GetComponent<Image>();
				ImagS.enabled = true;
				TNum = 1;
			}
			if (TNum != 2 && Bt == 1 && (Bmenu.VerifPass >= 0 || Bmenu.BtPseudo == 1 || Bmenu.BtPassw == 1)) {
				ImagS = GetComponent<Image>();
				ImagS.enabled = false;
				TNum = 2;
			}
			if (TNum != 1 && Bt == 2 && Bmenu.VerifPass == -1 && Bmenu.BtPseudo == 0 && Bmenu.BtPassw == 0) {
				TextS = GetComponent<Text>();
				TextS.enabled = true;
				TNum = 1;
			}
			if (TNum != 1 && Bt == 3 && Bmenu.VerifPass == -2 && Bmenu.BtPseudo == 0 && Bmenu.BtPassw == 0) {
				TextS = GetComponent<Text>();
				TextS.text = RuntimeServices.op_Addition("This is the part of ", PlayerPrefs.GetString(RuntimeServices.op_Addition(Bmenu.NamPart, "Pseudo")));
				TextS.enabled = true;
				TNum = 1;
			}
			if (TNum != 2 && Bt == 2 && (Bmenu.VerifPass != -1 || Bmenu.BtPseudo == 1 || Bmenu.BtPassw == 1)) {
				TextS = GetComponent<Text>();
				TextS.enabled = false;
				TNum = 2;
			}
			if (TNum != 2 && Bt == 3 && (Bmenu.VerifPass != -2 || Bmenu.BtPseudo == 1 || Bmenu.BtPassw == 1)) {
				TextS = GetComponent<Text>();
				TextS.enabled = false;
				TNum = 2;
			}
		}
		if (System == 13) {
			if (Bmenu.TabHScor == 1 && TNum == 0) {
				ScrollbarB = GetComponent<Scrollbar>();
				// Lines up to 7 leave the bar at the top (1); beyond that the value falls toward
				// 0, reaching 0 when NumLigne equals nLignes. The TNum latch makes this happen
				// once per opening of the score tab.
				if (!(Bmenu.NumLigne <= 7)) {
					Ty = 1f - (Bmenu.NumLigne - 7) / (Bmenu.nLignes - 7);
				} else {
					Ty = 1;
				}
				ScrollbarB.value = Ty;
				TNum = 1;
			}
			if (Bmenu.TabHScor == 0 || Bmenu.connecterreur == 0) {
				TNum = 0;
			}
		}
		if (Bmenu.TestSc == 3) {
			if (System == 43) {
				if (Bmenu.Verouil == 1) {
					UnityEngine.Object.Destroy(transform.parent.gameObject);
				}
				// Closing the shop tab saves LimitDuel and hides the shop panel; child 3 is hidden
				// while the buy tab is open and shown again once it closes.
				if (Bmenu.TabAcha == 0) {
					PlayerPrefs.SetInt("LimitD", Bmenu.LimitDuel);
					transform.parent.gameObject.SetActive(false);
				}
				if (Bmenu.TabBuy == 1) {
					transform.GetChild(3).gameObject.SetActive(false);
				}
				if (Bmenu.TabBuy == 0) {
					transform.GetChild(3).gameObject.SetActive(true);
				}
			}
			if (System == 42) {
				TextS = GetComponent<Text>();
				// LimitDuel is an int, so it is divided with truncation: 40 shows "10 / 24", and
				// 96 (the lock threshold in OuvreMatchMaker) shows "24 / 24".
				TextS.text = RuntimeServices.op_Addition(Bmenu.LimitDuel / 4, " / 24");
			}
			if (System == -2 && Bmenu.Connect == 2) {
				TextS = GetComponent<Text>();
				TextS.text = Bmenu.pseudo;
				GetComponent<BText>().enabled = false;
			}
			if (System == 14) {
				ImagS = GetComponent<Image>();
				// The bar width follows MultiScrol up to 1, and red rises with it: 0.25 gives
				// colour (0.5, 0.75, 0) at quarter width. Values above 1 leave the last state
				// shown.
				if (!(Tir.MultiScrol > 1)) {
					Ty = Tir.MultiScrol;
					ImagS.color = new Color(Ty * 2, (1 - Ty), 0);
					transform.localScale = new Vector3(x: Ty, y: transform.localScale.y, z: transform.localScale.z);
				}
			}
			if (System == 15) {
				// The frame turns red only when MultiScrol equals 1.25 exactly, and goes back to
				// black the frame after that stops being true.
				if (Tir.MultiScrol == 1.25f) {
					ImagS = GetComponent<Image>();
					ImagS.color = new Color(1, 0, 0);
					Ty = 1;
				} else if (Ty == 1) {
					ImagS = GetComponent<Image>();
					ImagS.color = new Color(0, 0, 0);
					Ty = 0;
				}
			}
			if (System == 20) {
				ImagS = GetComponent<Image>();
				// Bt indexes Tir.NbBul: once calibration is done and that count is 0, the icon
				// hides and plays its sound once, and RePlay 5 restores it for the next round.
				if (Cam.OkCalibrage == 1 && Ty == 0 && Tir.NbBul[Bt] == 0) {
					ImagS.enabled = false;
					GetComponent<AudioSource>().Play();
					Ty = 1;
				}
				if (Bmenu.RePlay == 5 && Ty == 1) {
					ImagS.enabled = true;
					Ty = 0;
				}
			}
			if (System == 56) {
				ImagS = GetComponent<Image>();
				// Round markers: the marker whose Bt equals the running win count lights up when
				// that side wins.
				if (Tir.EtatPlayer == 1 && Bt == Bmenu.PartJ1Scor) {
					ImagS.enabled = true;
				}
			}
			if (System == -1 && Bmenu.NameAdv != string.Empty) {
				TextS = GetComponent<Text>();
				TextS.text = Bmenu.NameAdv;
			}
			if (System == 16 && !(Tir.MultiScrolAdv > 1)) {
				ImagS = GetComponent<Image>();
				Ty = Tir.MultiScrolAdv;
				ImagS.color = new Color(Ty * 2, (1 - Ty), 0);
				transform.localScale = new Vector3(x: Ty, y: transform.localScale.y, z: transform.localScale.z);
			}
			if (System == 17) {
				if (Tir.MultiScrolAdv == 1.25f) {
					ImagS = GetComponent<Image>();
					ImagS.color = new Color(1, 0, 0);
					Ty = 1;
				} else if (Ty == 1) {
					ImagS = GetComponent<Image>();
					ImagS.color = new Color(0, 0, 0);
					Ty = 0;
				}
			}
			if (System == 21) {
				ImagS = GetComponent<Image>();
				if (Cam.OkCalibrage == 1 && Ty == 0 && Tir.NbBulAdv[Bt] == 0) {
					ImagS.enabled = false;
					GetComponent<AudioSource>().Play();
					Ty = 1;
				}
				if (Bmenu.RePlay == 5 && Ty == 1) {
					ImagS.enabled = true;
					Ty = 0;
				}
			}
			if (System == 57) {
				ImagS = GetComponent<Image>();
				if (Tir.EtatPlayer == -1 && Bt == Bmenu.PartJ2Scor) {
					ImagS.enabled = true;
				}
			}
			// Round outcome display: the win or lose text shows once, increments the matching win
			// count once thanks to Ty, and hides when a replay starts.
			if (Tir.EtatPlayer != 0) {
				if (System == 18) {
					TextS = GetComponent<Text>();
					if (Tir.EtatPlayer == 1 && Ty == 0) {
						TextS.enabled = true;
						GetComponent<AudioSource>().Play();
						Bmenu.PartJ1Scor++;
						Ty = 1;
					}
					if (Bmenu.RePlay >= 1 && Ty == 1) {
						TextS.enabled = false;
						Ty = 0;
					}
				}
				if (System == 19) {
					TextS = GetComponent<Text>();
					if (Tir.EtatPlayer == -1 && Ty == 0) {
						TextS.enabled = true;
						GetComponent<AudioSource>().Play();
						Bmenu.PartJ2Scor++;
						Ty = 1;
					}
					if (Bmenu.RePlay >= 1 && Ty == 1) {
						TextS.enabled = false;
						Ty = 0;
					}
				}
				if (System == 22) {
					if (Cam.OkCalibrage == 3) {
						transform.localScale = new Vector3(x: 1, y: transform.localScale.y, z: transform.localScale.z);
					}
					if (Bmenu.RePlay == 4) {
						transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
					}
					// Bt is reused as a latch so the closing animation plays once after a quit
					// request.
					if (Bmenu.BtQuit == 1 && Bt == 0) {
						GetComponent<Animation>().Play("TabFermeture 1");
						Bt = 1;
					}
				}
				if (System == 23) {
					if (Bt == 0 && (Bmenu.RePlay == 1 || Bmenu.RePlay == 2)) {
						transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
					}
					if (Bt == 0 && Bmenu.RePlay == 4) {
						transform.localScale = new Vector3(x: 1, y: transform.localScale.y, z: transform.localScale.z);
					}
					// Colours switch to the highlight set when the opponent state is 2 and back to
					// the base set when RePlay reaches 4.
					if (Tir.EtatAdv == 2) {
						if (Bt == 1) {
							ImagS = GetComponent<Image>();
							ImagS.color = new Color(0.098f, 0.396f, 0.513f);
						}
						if (Bt == 2) {
							TextS = GetComponent<Text>();
							TextS.color = new Color(0, 1, 0.216f);
						}
					}
					if (Bmenu.RePlay == 4) {
						if (Bt == 1) {
							ImagS = GetComponent<Image>();
							ImagS.color = new Color(0.078f, 0.137f, 0.161f);
						}
						if (Bt == 2) {
							TextS = GetComponent<Text>();
							TextS.color = new Color(0.0159f, 0.961f, 1);
						}
					}
				}
			}
			// Branches 34-39 are matchmaking tabs that open or close by animation as TabMatchMaker
			// changes, with Ty tracking which clip last played. Most are destroyed once Connect
			// goes above 1.
			if (System == 34) {
				if (Bmenu.TabMatchMaker >= 0 && Bmenu.TabMatchMaker <= 1 && Ty == 0) {
					GetComponent<Animation>().Play("TabOuverture");
					Ty = 1;
				}
				if ((Bmenu.TabMatchMaker < 0 || Bmenu.TabMatchMaker > 1) && Ty == 1) {
					GetComponent<Animation>().Play("TabFermeture 1");
					Ty = 0;
				}
				if (Bmenu.Connect > 1) {
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			if (System == 36) {
				if (Bmenu.TabMatchMaker == 1 && Bmenu.ModifPseudo != 1 && Ty == 0) {
					GetComponent<Animation>().Play("TabOuverture");
					Ty = 1;
				}
				if ((Bmenu.TabMatchMaker != 1 || Bmenu.ModifPseudo == 1) && Ty == 1) {
					GetComponent<Animation>().Play("TabFermeture 1");
					Ty = 0;
				}
				if (Bmenu.Connect > 1) {
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			if (System == 37) {
				if (Bmenu.TabMatchMaker == 2 && Ty == 0) {
					GetComponent<Animation>().Play("TabOuverture");
					Ty = 1;
				}
				if (Bmenu.TabMatchMaker != 2 && Ty == 1) {
					GetComponent<Animation>().Play("TabFermeture 1");
					Ty = 0;
				}
				if (Bmenu.Connect > 1) {
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			if (System == 35) {
				// The quit tab opens when asked for or from TabMatchMaker 2 upward, but only while
				// not yet connected.
				if ((Bmenu.AffBtQuit == 1 || Bmenu.TabMatchMaker >= 2) && Bmenu.Connect <= 1 && Ty == 0) {
					GetComponent<Animation>().Play("TabOuverture");
					Ty = 1;
				}
				if ((Bmenu.AffBtQuit == 0 && Bmenu.TabMatchMaker < 2 || Bmenu.Connect > 1) && Ty == 1) {
					GetComponent<Animation>().Play("TabFermeture 1");
					Ty = 0;
				}
				if (Bmenu.Connect > 1) {
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			// List entries are destroyed when a refresh is requested; ListRefresh sets RefreshList
			// to 2.
			if (System == 38 && Bmenu.RefreshList >= 2) {
				UnityEngine.Object.Destroy(gameObject);
			}
			if (System == 39) {
				if (Bmenu.TabMatchMaker == 4 && Ty == 0) {
					GetComponent<Animation>().Play("TabOuverture");
					Ty = 1;
				}
				// Closing the game list also sets TabChoixPart; a successful connection moves
				// TabMatchMaker to 5 before the tab is destroyed.
				if ((Bmenu.TabMatchMaker != 4 || Bmenu.Connect >= 1) && Ty == 1) {
					Bmenu.TabChoixPart = 1;
					GetComponent<Animation>().Play("TabFermeture 1");
					Ty = 0;
				}
				if (Bmenu.Connect > 1) {
					Bmenu.TabMatchMaker = 5;
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			if (System == 24) {
				// Collapsed while matchmaking (TabMatchMaker 2 or more) and restored at 1 or
				// below, with Ty making each switch happen once.
				if (Bmenu.TabMatchMaker >= 2 && Ty == 0) {
					transform.localScale = new Vector3(x: 0, y: transform.localScale.y, z: transform.localScale.z);
					Ty = 1;
				}
				if (Bmenu.TabMatchMaker <= 1 && Ty == 1) {
					transform.localScale = new Vector3(x: 1, y: transform.localScale.y, z: transform.localScale.z);
					Ty = 0;
				}
				if (Bmenu.Connect > 1 || Bmenu.TabHScor == 0) {
					UnityEngine.Object.Destroy(transform.parent.gameObject);
				}
			}
			if (System == 25) {
				// Bt 0 panels hide once calibration reaches 3 and Bt 1 panels hide otherwise, so
				// at most one of the pair stays active.
				if (Cam.OkCalibrage == 3 && Bt == 0) {
					transform.parent.gameObject.SetActive(false);
				}
				if (Cam.OkCalibrage != 3 && Bt == 1) {
					transform.parent.gameObject.SetActive(false);
				}
			}
		}
	}

	public void BtPseudoKb()
	{
		Bmenu.BtPseudo = 1;
	}

	public void BtPasswKb()
	{
		Bmenu.BtPassw = 1;
	}

	/// <summary>
	/// Selects the slot numbered Bt and loads its saved name for the save step.
	/// </summary>
	public void BTSavePart()
	{
		Bmenu.NamePart = PlayerPrefs.GetString(RuntimeServices.op_Addition(Bt, "Name"));
		Bmenu.NamPart = Bt;
	}

	/// <summary>
	/// Loads slot Bt and closes every menu tab, resetting the manual to mode 50 and language 0, the
	/// same defaults Update applies to the manual toggles.
	/// </summary>
	public void BtPanoLoad()
	{
		if (!RuntimeServices.EqualityOperator(PlayerPrefs.GetInt(RuntimeServices.op_Addition(Bt, "Save")), null)) {
			Bmenu.OldNamPart = Bmenu.NamPart = Bt;
			Bmenu.AnimF = -12;
			Bmenu.TabLoad = 0;
			Bmenu.TabVol = 0;
			Bmenu.TabQuit = 0;
			Bmenu.TabHScor = 0;
			Bmenu.TabBuy = 0;
			Bmenu.TabManual = 0;
			Bmenu.TabManuelMode = 50;
			Bmenu.TabManuelLangue = 0;
		}
	}

	public void BTManelMode()
	{
		// Only a toggle being switched on writes the mode, so the one switched off in the same
		// group does not overwrite the choice.
		ToggleM = GetComponent<Toggle>();
		if (ToggleM.isOn) {
			Bmenu.TabManuelMode = Bt;
		}
	}

	public void BTManelLangue()
	{
		ToggleM = GetComponent<Toggle>();
		if (ToggleM.isOn) {
			Bmenu.TabManuelLangue = Bt;
		}
	}

	public void MuteSon()
	{
		ToggleM = GetComponent<Toggle>();
		if (!ToggleM.isOn) {
			AudioListener.pause = false;
		}
		if (ToggleM.isOn) {
			AudioListener.pause = true;
		}
	}

	public void OuvreMatchMaker()
	{
		GetComponent<AudioSource>().Play();
		// Matchmaking is allowed if the game is unlocked or fewer than 96 duels are used (24 at 4
		// per unit); otherwise the buy tab opens. Editing the pseudo blocks opening without
		// showing the buy tab.
		if (Bmenu.Verouil == 1 || Bmenu.LimitDuel < 96) {
			if (Bmenu.ModifPseudo != 1) {
				Bmenu.TabMatchMaker = 2;
				Bmenu.GoMatchMaker = 1;
				Bmenu.TabAcha = 0;
				Bmenu.TabBuy = 0;
			}
		} else {
			Bmenu.TabBuy = 1;
		}
	}

	public void CreatMatch()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.TabMatchMaker = 3;
		Bmenu.GoMatchMaker = 3;
	}

	public void ChoisiMatch()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.RefreshList = 0;
		Bmenu.TabMatchMaker = 4;
		Bmenu.GoMatchMaker = 4;
	}

	public void ListRefresh()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.RefreshList = 2;
	}

	public void QuitMatchAtt()
	{
		GetComponent<AudioSource>().Play();
		// Leaving while matchmaking (2) returns to tab 1 with request 5; leaving while connected
		// (Connect 1) asks for a quit with BtQuit 2; any other state falls back to tab 2 with
		// request 8.
		if (Bmenu.TabMatchMaker == 2) {
			Bmenu.TabMatchMaker = 1;
			Bmenu.GoMatchMaker = 5;
		} else if (Bmenu.Connect == 1) {
			Bmenu.TabMatchMaker = 1;
			Bmenu.BtQuit = 2;
		} else {
			Bmenu.TabMatchMaker = 2;
			Bmenu.GoMatchMaker = 8;
		}
	}

	public void RetourMenu()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.TabMatchMaker = -1;
		Bmenu.BtMenu = 1;
		Bmenu.TabAcha = 0;
		Bmenu.AffCible = 3;
	}

	public void QuitPDuel()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.BtQuit = 1;
	}

	public void ChoisiGame()
	{
		GetComponent<AudioSource>().Play();
		Bmenu.TabChoixPart = 1;
		// Expects the list entry to have its match name on child 1 and its match id in its own
		// BText.Bt.
		Bmenu.NameMatch = ((Text)transform.GetChild(1).GetComponent(typeof(Text))).text;
		Bmenu.IDDMatch = ((BText)transform.GetComponent(typeof(BText))).Bt;
		Bmenu.GoMatchMaker = 6;
	}

	public void BuyCancel()
	{
		Bmenu.TabBuy = 0;
		GetComponent<AudioSource>().Play();
	}

	public void BuyBt()
	{
		Bmenu.TabBuy = 1;
	}

	public void QuitYesBt()
	{
		Application.Quit();
	}

	public void QuitNoBt()
	{
		Bmenu.TabQuit = 0;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Pads the score in TNum to eight characters, so 1234 becomes "00001234" and values from
	/// 10,000,000 up are shown unpadded. TextS must already be set, and a negative value takes the
	/// first branch, so -5 gives "0000000-5".
	/// </summary>
	public void TabAffScor()
	{
		if (TNum < 10) {
			TextS.text = RuntimeServices.op_Addition("0000000", TNum);
		} else if (TNum < 100) {
			TextS.text = RuntimeServices.op_Addition("000000", TNum);
		} else if (TNum < 1000) {
			TextS.text = RuntimeServices.op_Addition("00000", TNum);
		} else if (TNum < 10000) {
			TextS.text = RuntimeServices.op_Addition("0000", TNum);
		} else if (TNum < 100000) {
			TextS.text = RuntimeServices.op_Addition("000", TNum);
		} else if (TNum < 1000000) {
			TextS.text = RuntimeServices.op_Addition("00", TNum);
		} else if (TNum < 10000000) {
			TextS.text = RuntimeServices.op_Addition("0", TNum);
		} else {
			TextS.text = RuntimeServices.op_Addition(string.Empty, TNum);
		}
	}
}
