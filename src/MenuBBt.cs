/*
 * Drives one menu button whose role is picked by the integer Bt. Buttons coordinate only through
 * static Bmenu fields that record which panels (TabLoad, TabVol, TabHScor, TabManual, TabBuy and
 * others) are open and which game mode is chosen. Start syncs the button's cycle index with the
 * current Bmenu values, or destroys the button when its mode or lock state excludes it. Each
 * Update reacts to those flags: it plays TabOuverture or TabFermeture once per transition and
 * restores the idle look when a panel this button opened is closed elsewhere. When Clic is 1,
 * Update handles exactly one press and clears Clic, and FermeTab hides the parent object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuBBt : MonoBehaviour
{
	/// <summary>
	/// Role selector that every branch in Start, Update and FermeTab compares against, so one
	/// script serves many buttons.
	/// </summary>
	public int Bt;
	/// <summary>
	/// Set to 1 to request a press, which Update handles once before resetting it to 0. In TestSc 2
	/// mode a Bt 10 button compares it with Time.timeScale instead.
	/// </summary>
	public int Clic;
	/// <summary>
	/// Has two uses. For Bt 0 and -12 it is the position in a three-state cycle (0, 1, 2). For
	/// panel buttons it latches open (0) or closed (1), so each animation or sound plays once per
	/// change.
	/// </summary>
	int x;
	/// <summary>
	/// Latch for the TestSc -1 squashing step: it is 1 once the ModeJ 3 change has been applied and
	/// 0 after it has been undone.
	/// </summary>
	int y;
	int X;
	int Y;
	/// <summary>
	/// Is 1 while the panel this button toggles is open. It lets the button keep its pressed look
	/// and, for -47, stops the sound from repeating.
	/// </summary>
	int Pouch;

	/// <summary>
	/// x starts at 1, so panel buttons count as closed and cycle buttons sit in the middle state
	/// unless Start moves them.
	/// </summary>
	public MenuBBt()
	{		
		x=1;
	}
	public virtual void  Start()
	{
	// EmiT 0 and 4 map to cycle positions 0 and 2. Any other value leaves x at 1 and the renderers
	// untouched.
	if(Bt==0)
		{
		if(Bmenu.EmiT==0)
			{
			transform.GetChild(0).GetComponent<Renderer>().enabled=true;
			transform.GetChild(1).GetComponent<Renderer>().enabled=false;
			x=0;
			}
		if(Bmenu.EmiT==4)
			{
			transform.GetChild(1).GetComponent<Renderer>().enabled=false;
			transform.GetChild(2).GetComponent<Renderer>().enabled=true;
			x=2;
			}
		}
	// Same sync for the mode cycle: ModeJ 3 is position 0, ModeJ 2 is position 2, and ModeJ 1
	// stays at 1.
	if(Bt==-12)
		{
		if(Bmenu.ModeJ==3)
			{
			transform.GetChild(0).GetComponent<Renderer>().enabled=true;
			transform.GetChild(1).GetComponent<Renderer>().enabled=false;
			x=0;
			}
		if(Bmenu.ModeJ==2)
			{
			transform.GetChild(1).GetComponent<Renderer>().enabled=false;
			transform.GetChild(2).GetComponent<Renderer>().enabled=true;
			x=2;
			}
		}
	// Buttons tied to a mode or a lock remove themselves when it rules them out: -7 under ModeJ 2,
	// -14 under ModeJ 1, and -19 once Verouil is 1.
	if(Bt==-7)
		{
		if(Bmenu.ModeJ==2)
			{
			Destroy(	gameObject);
			}
		}
	if(Bt==-14)
		{
		if(Bmenu.ModeJ==1)
			{
			Destroy(	gameObject);
			}
		}
	if(Bt==-19)
		{
		if(Bmenu.Verouil==1)
			{
			Destroy(	gameObject);
			}
		}
	}
	public virtual void  Update()
	{
	if(Bmenu.TestSc==2)
		{
		if(Bt==10)
			{
			// Clic is an int compared to a float, so the renderer shows only while timeScale
			// exactly equals Clic.
			if(Clic==Time.timeScale)
				{
				GetComponent<Renderer>().enabled=true;
				}
			else
				{
				GetComponent<Renderer>().enabled=false;
				}
			}
		}
	else{
	// The next four blocks undo a toggle button's open look when its panel flag drops to 0 from
	// elsewhere. They restore scale 0.707 and grey 0.4, and clear Pouch so the reset runs once.
	if(Bt==-20)
		{
		if(Bmenu.TabManual == 0)
			{
			if(Pouch==1)
				{
				Pouch=0;
				transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
				var red = (float)0.4;
				var colorR = GetComponent<Renderer>().material.color;
				colorR.r = red;
				GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
				var colorG = GetComponent<Renderer>().material.color;
				colorG.g = green;
				GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
				var colorB = GetComponent<Renderer>().material.color;
				colorB.b = blue;
				GetComponent<Renderer>().material.color = colorB;
				}
			}
		}
	if(Bt==-2)
		{
		if(Bmenu.TabLoad == 0)
			{
			if(Pouch==1)
				{
				Pouch=0;
				transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
				var red = (float)0.4;
				var colorR = GetComponent<Renderer>().material.color;
				colorR.r = red;
				GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
				var colorG = GetComponent<Renderer>().material.color;
				colorG.g = green;
				GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
				var colorB = GetComponent<Renderer>().material.color;
				colorB.b = blue;
				GetComponent<Renderer>().material.color = colorB;
				}
			}
		}
	if(Bt==-5)
		{
		if(Bmenu.TabVol == 0)
			{
			if(Pouch==1)
				{
				Pouch=0;
				transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
				var red = (float)0.4;
				var colorR = GetComponent<Renderer>().material.color;
				colorR.r = red;
				GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
				var colorG = GetComponent<Renderer>().material.color;
				colorG.g = green;
				GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
				var colorB = GetComponent<Renderer>().material.color;
				colorB.b = blue;
				GetComponent<Renderer>().material.color = colorB;
				}
			}
		}
	if(Bt==-6)
		{
		if(Bmenu.TabHScor == 0)
			{
			if(Pouch==1)
				{
				Pouch=0;
				transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
				var red = (float)0.4;
				var colorR = GetComponent<Renderer>().material.color;
				colorR.r = red;
				GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
				var colorG = GetComponent<Renderer>().material.color;
				colorG.g = green;
				GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
				var colorB = GetComponent<Renderer>().material.color;
				colorB.b = blue;
				GetComponent<Renderer>().material.color = colorB;
				}
			}
		}
	if(Bmenu.TestSc==-1)
		{
		// While ModeJ is 3, the load button and the Bt 0 button are squashed to zero width. y
		// makes the change and its undo run once per mode switch.
		if(Bt==-2||Bt==0)
			{
			if(Bmenu.ModeJ==3)
				{
				if(y==0)
					{
					var scaleX = 0;
					var scale = transform.localScale;
					scale.x = scaleX;
					transform.localScale = scale;
					y=1;
					}
				}
			else{
			if(y==1)
				{
				var scaleX = (float)0.707;
				var scale = transform.localScale;
				scale.x = scaleX;
				transform.localScale = scale;
				y=0;
				}
			}
			}
		if(Bt==-2)
			{
			if(Bmenu.ModeJ==3)
				{
				if(y==0)
					{
					GetComponent<BoxCollider>().enabled=false;
					transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
					var red = (float)0.4;
					var colorR = GetComponent<Renderer>().material.color;
					colorR.r = red;
					GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
					var colorG = GetComponent<Renderer>().material.color;
					colorG.g = green;
					GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
					var colorB = GetComponent<Renderer>().material.color;
					colorB.b = blue;
					GetComponent<Renderer>().material.color = colorB;
					y=1;
					}
				}
			else{
			if(y==1)
				{
				GetComponent<BoxCollider>().enabled=true;
				if(Pouch==1)
					{
					transform.localScale=new Vector3((float)0.69,(float)0.69,(float)0.69);
					var red = (float)0.72;
					var colorR = GetComponent<Renderer>().material.color;
					colorR.r = red;
					GetComponent<Renderer>().material.color = colorR;
var green = (float)0.6;
					var colorG = GetComponent<Renderer>().material.color;
					colorG.g = green;
					GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.6;
					var colorB = GetComponent<Renderer>().material.color;
					colorB.b = blue;
					GetComponent<Renderer>().material.color = colorB;
					}
				y=0;
				}
			}
			}
		}
	if(Bt==-4)
		{
		// -4 and -15 are the load panels for ModeJ 1 and 2. A panel opens only when TabLoad is 1
		// and the mode matches, and it closes when either stops holding. x prevents the animations
		// from replaying.
		if(Bmenu.TabLoad==1)
			{
			if(x!=0)
				{
				if(Bmenu.ModeJ==1)
					{
					GetComponent<Animation>().Play("TabOuverture");
					x=0;
					}
				}
			}
		if(Bmenu.TabLoad==0||Bmenu.ModeJ!=1)
			{
			if(x!=1)
				{
				x=1;
				GetComponent<Animation>().Play("TabFermeture");
				}
			}
		}
	if(Bt==-15)
		{
		if(Bmenu.TabLoad==1)
			{
			if(x!=0)
				{
				if(Bmenu.ModeJ==2)
					{
					GetComponent<Animation>().Play("TabOuverture");
					x=0;
					}
				}
			}
		if(Bmenu.TabLoad==0||Bmenu.ModeJ!=2)
			{
			if(x!=1)
				{
				x=1;
				GetComponent<Animation>().Play("TabFermeture");
				}
			}
		}
	// There is no latch here: TabFermeture is restarted every frame the flag stays 0, and CachBt
	// is cleared each time.
	if(Bt==-10)
		{
		if(Bmenu.TabHScor==0)
			{
			Bmenu.CachBt=0;
			GetComponent<Animation>().Play("TabFermeture");
			}
		}
	if(Bt==-7||Bt==-14)
		{
		if(Bmenu.TabSave==0)
			{
			Bmenu.CachBt=0;
			GetComponent<Animation>().Play("TabFermeture");
			}
		}
	if(Bt==-47)
		{
		// Closes once TabMatchMaker leaves 4 or a connection exists. Pouch makes the sound play a
		// single time until FermeTab clears it.
		if(Bmenu.TabMatchMaker!=4||Bmenu.Connect>=1)
			{
			if(Pouch==0)
				{
				Pouch=1;
				GetComponent<AudioSource>().Play();
				}
			Bmenu.TabChoixPart=1;
			GetComponent<Animation>().Play("TabFermeture");
			}
		}
	if(Bt==-17)
		{
		if(Bmenu.TabVol==0)
			{
			GetComponent<Animation>().Play("TabFermeture");
			}
		}
	if(Bt==-21)
		{
		if(Bmenu.TabManual==0)
			{
			GetComponent<Animation>().Play("TabFermeture");
			Bmenu.CachBt=0;
			}
		}
	// x goes from 0 to 1 on close and back to 0 when the panel is flagged open again, so the close
	// sound and animation fire once per closing.
	if(Bt==-22)
		{
		if(Bmenu.TabQuit==0)
			{
			if(x==0)
				{
				GetComponent<AudioSource>().Play();
				GetComponent<Animation>().Play("TabFermeture");
				x=1;
				}
			}
		if(Bmenu.TabQuit==1)
			{
			if(x==1)
				{
				x=0;
				}
			}
		}
	// Unlike -22, -18 also plays the opening animation and sound when TabBuy turns 1.
	if(Bt==-18)
		{
		if(Bmenu.TabBuy==0)
			{
			if(x==0)
				{
				GetComponent<AudioSource>().Play();
				GetComponent<Animation>().Play("TabFermeture");
				x=1;
				}
			}
		if(Bmenu.TabBuy==1)
			{
			if(x==1)
				{
				GetComponent<AudioSource>().Play();
				GetComponent<Animation>().Play("TabOuverture");
				x=0;
				}
			}
		}
	if(Bt==-19)
		{
		if(Bmenu.Verouil==1)
			{
			Destroy(	gameObject);
			}
		if(Bmenu.Verouil==1)
			{
			Destroy(	gameObject);
			}
		// While the buy panel is open, the button is collapsed to zero scale rather than
		// deactivated.
		if(Bmenu.TabBuy==1)
			{
			transform.localScale=new Vector3(0,0,0);
			}
		else{
		transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
		}
		}
	if(Bt==-8)
		{
		// RetourMCasque is a one-shot flag. It triggers the same return path as pressing -8 and is
		// cleared at the end so it runs once.
		if(Bmenu.RetourMCasque==1)
			{
			Bmenu.TabVol=0;
			Bmenu.RetourM=1;
			Bmenu.TabBuy=0;
			if(Bmenu.ModeJ==1)
				{
				transform.parent.gameObject.GetComponent<Animation>().Play("RecepBoFin");
				}
			if(Bmenu.ModeJ==2)
				{
				transform.parent.gameObject.GetComponent<Animation>().Play("RecepBoFin02");
				}
			Bmenu.AnimF=4;
			Bmenu.RetourMCasque=0;
			}
		}
	if(Clic==1)
		{
		Clic=0;
		// Press feedback (pressed look and sound) is skipped when an open panel blocks the button:
		// -20 with TabHScor 1, -5/-12/-1 with TabBuy 1, and -2/-12/-5/-6/-1 with TabManual 1.
		if(Bt!=-20||Bmenu.TabHScor!=1)
			{
			if(Bt!=-5&&Bt!=-12&&Bt!=-1||Bmenu.TabBuy!=1)
				{
				if(Bt!=-2&&Bt!=-12&&Bt!=-5&&Bt!=-6&&Bt!=-1||Bmenu.TabManual!=1)
					{
					transform.localScale=new Vector3((float)0.69,(float)0.69,(float)0.69);
					var red = (float)0.72;
					var colorR = GetComponent<Renderer>().material.color;
					colorR.r = red;
					GetComponent<Renderer>().material.color = colorR;
var green = (float)0.6;
					var colorG = GetComponent<Renderer>().material.color;
					colorG.g = green;
					GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.6;
					var colorB = GetComponent<Renderer>().material.color;
					colorB.b = blue;
					GetComponent<Renderer>().material.color = colorB;
					GetComponent<AudioSource>().Play();
					}
				}
			}
		// Each press advances x. Positions 1, 2 and 3 (wrapped to 0) show children 1, 2 and 0 and
		// set EmiBonus/EmiBonusB/EmiT/VitNiv to 80/55/2/1.2, 101/70/4/1 and 60/44/0/1.4.
		if(Bt==0)
			{
			x++;
			if(x==1)
				{
				transform.GetChild(0).GetComponent<Renderer>().enabled=false;
				transform.GetChild(1).GetComponent<Renderer>().enabled=true;
				Bmenu.EmiBonus=80;
				Bmenu.EmiBonusB=55;
				Bmenu.EmiT=2;
				Bmenu.VitNiv=1.2f;
				}
			if(x==2)
				{
				transform.GetChild(1).GetComponent<Renderer>().enabled=false;
				transform.GetChild(2).GetComponent<Renderer>().enabled=true;
				Bmenu.EmiBonus=101;
				Bmenu.EmiBonusB=70;
				Bmenu.EmiT=4;
				Bmenu.VitNiv=1;
				}
			if(x==3)
				{
				x=0;
				transform.GetChild(2).GetComponent<Renderer>().enabled=false;
				transform.GetChild(0).GetComponent<Renderer>().enabled=true;
				Bmenu.EmiBonus=60;
				Bmenu.EmiBonusB=44;
				Bmenu.EmiT=0;
				Bmenu.VitNiv=1.4f;
				}
			}
		// Mode cycle: x values 1, 2 and 3 set ModeJ to 1, 2 and 3, and x wraps to 0. Presses are
		// ignored while the buy panel or the manual is open.
		if(Bt==-12)
			{
			if(Bmenu.TabBuy!=1)
				{
				if(Bmenu.TabManual==0)
					{
					x++;
					if(x==1)
						{
						transform.GetChild(0).GetComponent<Renderer>().enabled=false;
						transform.GetChild(1).GetComponent<Renderer>().enabled=true;
						Bmenu.ModeJ=1;
						}
					if(x==2)
						{
						transform.GetChild(1).GetComponent<Renderer>().enabled=false;
						transform.GetChild(2).GetComponent<Renderer>().enabled=true;
						Bmenu.ModeJ=2;
						}
					if(x==3)
						{
						x=0;
						transform.GetChild(2).GetComponent<Renderer>().enabled=false;
						transform.GetChild(0).GetComponent<Renderer>().enabled=true;
						Bmenu.ModeJ=3;
						}
					}
				}
			}
		if(Bt==-1)
			{
			if(Bmenu.TabManual==0)
				{
				if(Bmenu.TabBuy==0)
					{
					// The int is concatenated with "Pseudo", so the emptied key is "-1Pseudo".
					// Every panel flag is then cleared and TabManuelMode is reset to 50.
					Bmenu.NamPart=-1;
					PlayerPrefs.SetString((Bmenu.NamPart)+"Pseudo",string.Empty);
					Bmenu.VerifPass=2;
					Bmenu.TabLoad=0;
					Bmenu.TabQuit=0;
					Bmenu.TabHScor=0;
					Bmenu.TabBuy=0;
					Bmenu.TabVol=0;
					Bmenu.TabManual=0;
					Bmenu.TabManuelMode=50;
					Bmenu.TabManuelLangue=0;
					Bmenu.AnimF=-10;
					}
				}
			}
		// Toggle pattern shared by -2, -6 and -5: a press either opens the panel and sets Pouch,
		// or closes it and clears Pouch. Opening scores also closes volume.
		if(Bt==-2)
			{
			if(Bmenu.ModeJ!=3)
				{
				if(Bmenu.TabManual==0)
					{
					if(Bmenu.TabLoad!=1)
						{
						Bmenu.TabLoad=1;
						Pouch=1;
						}
					else{
					Bmenu.TabLoad=0;
					Pouch=0;
					}
					}
				}
			}
		if(Bt==-3)
			{
			Application.Quit();
			}
		if(Bt==-6)
			{
			if(Bmenu.TabManual==0)
				{
				if(Bmenu.TabHScor!=1)
					{
					Bmenu.TabHScor=1;
					Pouch=1;
					Bmenu.TabVol=0;
					}
				else{
				Bmenu.TabHScor=0;
				Pouch=0;
				}
				}
			}
		if(Bt==-5)
			{
			if(Bmenu.TabBuy!=1)
				{
				if(Bmenu.TabManual==0)
					{
					if(Bmenu.TabVol!=1)
						{
						Bmenu.TabVol=1;
						Pouch=1;
						}
					else{
					Bmenu.TabVol=0;
					Pouch=0;
					}
					}
				}
			}
		if(Bt==-19)
			{
			if(Bmenu.TabBuy!=1)
				{
				Bmenu.TabBuy=1;
				Bmenu.TabManual=0;
				Bmenu.TabQuit=0;
				Pouch=1;
				}
			}
		// Opening the manual closes every other panel. Closing it resets TabManuelMode to 50
		// unless TestSc is 1.
		if(Bt==-20)
			{
			if(Bmenu.TabHScor!=1)
				{
				if(Bmenu.TabManual!=1)
					{
					Bmenu.TabManual=1;
					Bmenu.TabLoad=0;
					Bmenu.TabSave=0;
					Bmenu.TabHScor=0;
					Bmenu.TabVol=0;
					Bmenu.TabBuy=0;
					Bmenu.TabQuit=0;
					Pouch=1;
					}
				else{
				Bmenu.TabManual=0;
				if(Bmenu.TestSc!=1)
					{
					Bmenu.TabManuelMode=50;
					}
				Bmenu.TabManuelLangue=0;
				Pouch=0;
				}
				}
			}
		if(Bt==-13)
			{
			Bmenu.BBt=0;
			}
		// When NamPart is 0 or less, the first press stores it in OldNamPart and opens the save
		// panel, and later presses only set pitch 2.2. Otherwise the save is committed only if BBt
		// is nonzero or the panel is closed.
		if(Bt==-9)
			{
			if(Bmenu.NamPart<=0)
				{
				if(Bmenu.TabSave==0)
					{
					GetComponent<AudioSource>().pitch=(float)0.2;
					Bmenu.OldNamPart=Bmenu.NamPart;
					Bmenu.TabSave=1;
					Bmenu.TabVol=0;
					}
				else{
				GetComponent<AudioSource>().pitch=(float)2.2;
				}
				}
			else{
			if(Bmenu.BBt!=0||Bmenu.TabSave==0)
				{
				if(Bmenu.TabSave==0)
					{
					GetComponent<AudioSource>().pitch=(float)0.2;
					}
				if(Bmenu.TabSave==1)
					{
					Bmenu.TabSave=0;
					GetComponent<AudioSource>().pitch=(float)1.2;
					}
				if(Bmenu.OldNamPart==-1)
					{
					PlayerPrefs.SetString((Bmenu.NamPart)+"Pseudo",string.Empty);
					}
				// Example: OldNamPart 0 and NamPart 3 copy the "0Pseudo" entry into "3Pseudo" and
				// set OldNamPart to 3.
				if(Bmenu.OldNamPart==0)
					{
					PlayerPrefs.SetString((Bmenu.NamPart)+"Pseudo",PlayerPrefs.GetString((0)+"Pseudo"));
					Bmenu.OldNamPart=Bmenu.NamPart;
					}
				Bmenu.BBt=0;
				Bmenu.SavPart=1;
				}
			else{
			GetComponent<AudioSource>().pitch=(float)2.2;
			}
			}
			}
		// Cancels the save: NamPart returns to its remembered value and the save panel closes.
		if(Bt==-13)
			{
			Bmenu.NamPart=Bmenu.OldNamPart;
			Bmenu.BBt=0;
			Bmenu.TabSave=0;
			GetComponent<AudioSource>().pitch=(float)0.2;
			}
		if(Bt==-11)
			{
			if(Bmenu.TabBuy==0)
				{
				if(Bmenu.ModeJ==1)
					{
					Bmenu.ScenCoul=0;
					}
				else{
				// Levels above 3 need Verouil 1, or else the press opens the buy panel. Unlocked
				// levels from 7 up map back by 7; for example, Niv 9 gives ScenCoul 2.
				if(Bmenu.Niv<=3)
					{
					Bmenu.ScenCoul=Bmenu.Niv;
					}
				else{
				if(Bmenu.Verouil==0)
					{
					Bmenu.TabBuy=1;
					}
				if(Bmenu.Verouil==1)
					{
					if(Bmenu.Niv<7)
						{
						Bmenu.ScenCoul=Bmenu.Niv;
						}
					else{
					Bmenu.ScenCoul=(Bmenu.Niv)-7;
					}
					}
				}
				}
				}
			}
		if(Bt==-8)
			{
			Bmenu.TabVol=0;
			Bmenu.RetourM=1;
			}
		// && binds tighter than ||. So -8 always starts the closing animation, and -11 does so
		// unless ModeJ is 2, Niv is above 3 and Verouil is 0 all at once.
		if(Bt==-8||Bt==-11&&(Bmenu.ModeJ!=2||Bmenu.Niv<=3||Bmenu.Verouil!=0))
			{
			Bmenu.TabBuy=0;
			if(Bmenu.ModeJ==1)
				{
				transform.parent.gameObject.GetComponent<Animation>().Play("RecepBoFin");
				}
			if(Bmenu.ModeJ==2)
				{
				transform.parent.gameObject.GetComponent<Animation>().Play("RecepBoFin02");
				}
			Bmenu.AnimF=4;
			}
		// Restores the idle look after any press, except for a toggle button whose panel is now
		// open. Because it runs in the same frame, it replaces the pressed look set above, so only
		// those open toggles keep it.
		if(Bt!=-2&&Bt!=-6&&Bt!=-5&&Bt!=-20||Pouch!=1)
			{
			transform.localScale=new Vector3((float)0.707,(float)0.707,(float)0.707);
			var red = (float)0.4;
			var colorR = GetComponent<Renderer>().material.color;
			colorR.r = red;
			GetComponent<Renderer>().material.color = colorR;
var green = (float)0.4;
			var colorG = GetComponent<Renderer>().material.color;
			colorG.g = green;
			GetComponent<Renderer>().material.color = colorG;
var blue = (float)0.4;
			var colorB = GetComponent<Renderer>().material.color;
			colorB.b = blue;
			GetComponent<Renderer>().material.color = colorB;
			}
		}
	}//fin Test sc=2
}
	public virtual void  FermeTab()
	{
	// When connected, the matchmaker's whole parent is destroyed. Otherwise Pouch is cleared so
	// the close sound can play again.
	if(Bt==-47)
		{
		if(Bmenu.Connect>=1)
			{
			Destroy(transform.parent.gameObject);
			}
		else{
		Pouch=0;
		}
		}
	// The parent is deactivated except for -18 under TestSc -1, and for a load button (-4, -15)
	// whose panel TabLoad marks open.
	if(Bt!=-18||Bmenu.TestSc!=-1)
		{
		if(Bt!=-15&&Bt!=-4||Bmenu.TabLoad!=1)
			{
			transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
