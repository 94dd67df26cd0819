/*
 * Each frame, this drives one light's renderer through static counters in Bmenu, Tir and Cam. Dep
 * holds its stage. At 0 it waits for Cam.OkCalibrage, shows its starting state and counts itself
 * into NbVoyantAllum or NbVoyantEtein. At 1 it waits for Tir.NbBul of its colour to reach zero,
 * then calls Etteit or lowers Tir.NbCoul. At 2 it does nothing more. Later blocks force the
 * end-of-game display and play alarm blinks from Tir.VoyColli.
 */
using UnityEngine;


[System.Serializable]
public class VoyantC : MonoBehaviour
{
	public int NumCoul;
	public int Allum;
	public int Halo;
	private int Dep;
	private int AlarmAllum;
 	private float TpsAlarm;
 	private int stop;


	public void Update() 
	{
		// Putting Dep back to 0 reruns the setup stage for a replay.
		if(Bmenu.TestSc==3 && Bmenu.RePlay==5 && Dep!=0)
		{
			Dep=0;
			AlarmAllum=0;
			TpsAlarm=0;
		}

		if(Bmenu.NbVoyantEtein==1 && Allum==0 && GetComponent<Renderer>().enabled && Tir.DerCoul==-1 && Dep==1 && Bmenu.TestSc==0)
			Tir.DerCoul=NumCoul-1;

		if(Cam.OkCalibrage==1 && Dep==0)			// condition poour valider clignotement
		{
			if(Allum!=-1 && Bmenu.TestSc==0)
			{
				// An entry of 1 or more marks this colour as active. Level 0 reads
				// TabNiv[0][NumCoul][0], and later levels index by ScenCoul.
				if((Bmenu.Niv==0 && Bmenu.TabNiv[0][NumCoul][0]>=1) || (Bmenu.Niv>0 && Bmenu.TabNiv[Bmenu.Niv][Bmenu.ScenCoul][NumCoul]>=1))
				{
					if(Allum==0)
						GetComponent<Renderer>().enabled = false;
					else
					{
						GetComponent<Renderer>().enabled = true;
						// Halo lights are not counted, so the lit counter grows once per counted
						// light. Dep=1 below stops a recount.
						if(Halo==0)
							Bmenu.NbVoyantAllum+=1;
					}
				}
				else
				{
					if(Allum==1)
						GetComponent<Renderer>().enabled = false;
					else
					{
						GetComponent<Renderer>().enabled = true;
						Bmenu.NbVoyantEtein+=1;
					}
				}
			}

			if(Bmenu.TestSc==2 || Bmenu.TestSc==3)
			{
				if(Allum==1)
					GetComponent<Renderer>().enabled = false;
				else
					GetComponent<Renderer>().enabled = true;
				stop=0;
			}

			Dep=1;
		}
		
		if(Dep==1)
		{
			// NumCoul is 1-based here, so NumCoul-1 indexes Tir.NbBul.
			if(Bmenu.TestSc==0 || Bmenu.TestSc==3)
				if(Tir.NbBul[NumCoul-1]<=0)
				{
					if(Bmenu.TestSc==0)
						Etteit();
					if(Bmenu.TestSc==3)
						if(Allum==0)
							if(Tir.NbCoul>0)
								if(stop==0)
								{
									Tir.NbCoul-=1;
									Tir.modifNbCoul=1;
									Dep=2;
								}
				}
		}

		// && binds tighter than ||. TestSc 0 ends when at most one colour is left with none lit,
		// or Crono is 0. TestSc 2 ends at Crono == MaxCrono, and TestSc 3 ends when EtatPlayer is
		// nonzero.
		if((Tir.NbCoul<=1 && Bmenu.NbVoyantAllum==0 || Bmenu.Crono==0) && Bmenu.TestSc==0 || 
							(Bmenu.MaxCrono==Bmenu.Crono && Bmenu.TestSc==2 || Tir.EtatPlayer!=0 && Bmenu.TestSc==3) )
		{
			if(Allum==0)
			{
				GetComponent<Renderer>().enabled = true;
			}
			if(Allum==1)
			{
				GetComponent<Renderer>().enabled = true;
			}
			if(Allum==-1)
			{
				GetComponent<Renderer>().enabled = false;
			}
			stop=1;
		}
		
				// allume trou noir a la fin
		if(Bmenu.NbVoyantEtein<=0 && Cam.OkCalibrage==1 && Bmenu.TpsLose<0 && Bmenu.TestSc==0 && Allum==-1)
		{
			GetComponent<Renderer>().enabled = true;
		}
		
		// TrigerBull sets the slot to 1. Each 4 s window shows one pulse and then adds 1 to the
		// slot, and reaching 4 clears it, so three pulses play.
		if(Bmenu.TestSc>=2 && Tir.VoyColli[NumCoul-1]>=1)
		{
			if(Bmenu.AlarmTps<Time.fixedTime)
			{
				if(TpsAlarm==0)
					TpsAlarm=Time.fixedTime+4;

				if(TpsAlarm>Time.fixedTime)
				{
					if(AlarmAllum==0)
					{
						if(Halo==0 || Allum==1)
							GetComponent<Renderer>().enabled=true;
						if(Allum==0)
							GetComponent<Renderer>().enabled=false;
						AlarmAllum=1;
					}
				}
			}

			if(TpsAlarm<Time.fixedTime)
			{
				if(AlarmAllum==1)
				{
					if(Halo==0 || Allum==1)
						GetComponent<Renderer>().enabled=false;
					if(Allum==0)
						GetComponent<Renderer>().enabled=true;
					AlarmAllum=0;
					Tir.VoyColli[NumCoul-1]+=1;
					TpsAlarm=0;
				}
			}

			if(Tir.VoyColli[NumCoul-1]==4)
				Tir.VoyColli[NumCoul-1]=0;
		}
	}

	/// <summary>
	/// Switches a normal light off, or shows the Allum -1 light and plays its sound. Setting Dep=2
	/// keeps it from running again before setup.
	/// </summary>
	public void Etteit()
	{
		if(Allum==0)
		{
			GetComponent<Renderer>().enabled=false;
			// An entry of 0 matches the NbVoyantEtein increment made in setup, so this undoes that
			// count.
			if((Bmenu.Niv==0 && Bmenu.TabNiv[0][NumCoul][0]==0) || (Bmenu.Niv>0 && Bmenu.TabNiv[Bmenu.Niv][Bmenu.ScenCoul][NumCoul]==0))
			{
				Bmenu.NbVoyantEtein-=1;
				Tir.NbCoul-=1;
			}
		}

		if(Allum==1)
		{
			GetComponent<Renderer>().enabled=false;
			if(Halo==0)
				if((Bmenu.Niv==0 && Bmenu.TabNiv[0][NumCoul][0]>=1) || (Bmenu.Niv>0 && Bmenu.TabNiv[Bmenu.Niv][Bmenu.ScenCoul][NumCoul]>=1))
				{
					Bmenu.NbVoyantAllum-=1;
					Tir.NbCoul-=1;
				}
		}

		if(Allum==-1)
		{
			GetComponent<Renderer>().enabled=true;
			GetComponent<AudioSource>().Play();
		}

		Dep=2;
	}
}
