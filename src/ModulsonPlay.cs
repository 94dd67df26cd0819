/*
 * Modulates a layered audio setup from scoring state every frame. multi follows Tir.Multi, and
 * Variab chases the latest Bmenu.ScoreColor, capped at 500. Together they drive the volumes,
 * BiQuad cutoffs and MutPoly flags of child objects 0, 1, 3, 4 and 5. A change of
 * Bmenu.ScoreColorNum marks a new scoring event and may open or extend a timed window that sets
 * MutPoly on child 3. Once Bmenu.Fin is above 0, everything winds down.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ModulsonPlay : MonoBehaviour
{
	public float VariableA;
	public float Variab;
	int ScoreColorNumOld;
	public float ScoreColorCoup;
	public float valVar;
	public float volVar;
	public float multi;
	/// <summary>
	/// Tps is the window length per event, and Tpmp is the fixedTime at which the child 3 window
	/// ends.
	/// </summary>
	float Tps;
	float Tpmp;
	float TDeltaT;
	public ModulsonPlay()
	{
		Variab=-20;
		valVar=20;
		multi=1;
	Tps=(float)0.1;
	}
	public virtual void  Update()
	{
	TDeltaT=Time.deltaTime;
	if(Bmenu.Fin==0)
		{
		// multi jumps up at once but sinks by 2 per second.
		if(multi<Tir.Multi)
			{
			multi=Tir.Multi;
			}
		if(multi>Tir.Multi)
			{
			multi-=2*TDeltaT;
			}
		}
	if(Bmenu.Fin>0)
		{
		Variab-=7*TDeltaT;
		ScoreColorCoup=0;
		multi-=5*TDeltaT;
		}
	if(Bmenu.ScoreColorNum!=ScoreColorNumOld)
		{
		ScoreColorNumOld=Bmenu.ScoreColorNum;
		if(ScoreColorCoup<=Bmenu.ScoreColor||Variab>80||Tir.Multi>12)
			{
			if(ScoreColorCoup>2)
				{
				// Window length grows with the multiplier; for example, Tir.Multi 5 gives 0.9 s.
				// An expired window restarts with cutoff 400, while a live one is extended.
				Tps=(float)0.3*((Tir.Multi)-2);
				if(Time.fixedTime>=Tpmp)
					{
					Tpmp=Time.fixedTime+Tps;
					(transform.GetChild(3).GetComponent(typeof(BiQuad))	as BiQuad).cutoffFrequency=400;
					}
				else{
				Tpmp+=Tps;
				(transform.GetChild(3).GetComponent(typeof(BiQuad))	as BiQuad).cutoffFrequency=((VariableA)-100)*35;
				}
				}
			}
		if(Tir.Multi<=1||Bmenu.Fin>1)
			{
			Tpmp=0;
			}
		ScoreColorCoup=Bmenu.ScoreColor;
		if(ScoreColorCoup>500)
			{
			ScoreColorCoup=500;
			}
		}
	if(Variab<ScoreColorCoup)
		{
		// The climb is faster when Variab is low, because the checks stack: at Variab 30 it gains
		// 6+4+2+1 = 13 per second.
		Variab+=6*TDeltaT;
		if(Variab<45)
			{
			Variab+=4*TDeltaT;
			}
		if(Variab<60)
			{
			Variab+=2*TDeltaT;
			}
		if(Variab<90)
			{
			Variab+=1*TDeltaT;
			}
		}
	if(Variab>ScoreColorCoup)
		{
		Variab-=(float)0.2*TDeltaT;
		if(Variab>50)
			{
			Variab-=(float)0.5*TDeltaT;
			}
		if(Variab>70)
			{
			Variab-=1*TDeltaT;
			}
		if(Variab>90)
			{
			Variab-=3*TDeltaT;
			}
		if(Variab>110)
			{
			Variab-=5*TDeltaT;
			}
		if(Variab>140)
			{
			Variab-=5*TDeltaT;
			}
		}
	if(Variab>6)
		{
		if(ScoreColorCoup>0)
			{
			ScoreColorCoup-=(float)0.1*TDeltaT;
			}
		if(ScoreColorCoup>50)
			{
			Variab-=(float)0.1*TDeltaT;
			ScoreColorCoup-=1*TDeltaT;
			}
		if(ScoreColorCoup>70)
			{
			Variab-=1*TDeltaT;
			ScoreColorCoup-=8*TDeltaT;
			}
		if(ScoreColorCoup>110)
			{
			if(Variab>90)
				{
				Variab-=3*TDeltaT;
				}
			ScoreColorCoup-=15*TDeltaT;
			}
		if(ScoreColorCoup>200)
			{
			if(Variab>110)
				{
				Variab-=6*TDeltaT;
				}
			ScoreColorCoup-=18*TDeltaT;
			}
		if(ScoreColorCoup>200)
			{
			ScoreColorCoup-=20*TDeltaT;
			}
		if(ScoreColorCoup>300)
			{
			ScoreColorCoup-=30*TDeltaT;
			}
		}
	if(Variab>0)
		{
		Variab-=(float)0.2*TDeltaT;
		}
	valVar=Variab/6;
	if(valVar<1)
		{
		valVar=1;
		}
	if(valVar>20)
		{
		valVar=20;
		}
	// Example: valVar 10 gives 1/8 = 0.125. At 14 the division yields infinity, and above 14 it
	// yields a negative value; both are replaced by the 0.35 cap.
	volVar=1/((28f)-(valVar*2));
	if(volVar>(float)0.35||!(volVar>=0))
		{
		volVar=(float)0.35;
		}
	(transform.GetChild(5).GetComponent(typeof(BiQuad)) as BiQuad).cutoffFrequency=VariableA*((21f)-valVar);
	transform.GetChild(5).GetComponent<AudioSource>().volume=volVar/2;
	if(multi<1)
		{
		multi=1;
		}
	// With multi at its floor of 1, child 0 plays at volume 0.2 and child 1 at about 0.048.
	transform.GetChild(0).GetComponent<AudioSource>().volume=2/((multi)+9);
	transform.GetChild(1).GetComponent<AudioSource>().volume=multi/21;
	(transform.GetChild(1).GetComponent(typeof(BiQuad)) as BiQuad).cutoffFrequency=((VariableA*2)+multi)*10;
	if(Variab<=10)
		{
		(transform.GetChild(5).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=0;
		}
	else{
	(transform.GetChild(5).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=1;
	}
	if(Variab>=30)
		{
		(transform.GetChild(4).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=0;
		}
	else{
	(transform.GetChild(4).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=1;
	}
	if(Time.fixedTime>=Tpmp)
		{
		(transform.GetChild(3).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=0;
		}
	else{
	(transform.GetChild(3).GetComponent(typeof(BbtPolySon))	as BbtPolySon).MutPoly=1;
	}
	}
}
