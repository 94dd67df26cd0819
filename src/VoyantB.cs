/*
 * A start-up coroutine sets this light's renderer visibility from static Bmenu state, with Allum 0
 * meaning hidden and any other value shown once settled. In ModeJ 1 it reads
 * TabNiv[NumNiv][NumCoul][VoyCoul]: 2 blinks, then stores 1, and 1 shows the settled state. In
 * ModeJ 2 it compares Bmenu.Niv with VoyCoul instead.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class VoyantB : MonoBehaviour
{
	public int NumNiv;
	public int VoyCoul;
	public int NumCoul;
	public int Allum;
	private float Delai;

	public IEnumerator Start()
	{
		if(Bmenu.ModeJ==1 && NumNiv!=4)
		{
			if(Bmenu.TabNiv[NumNiv][NumCoul][VoyCoul]==2)
			{
				// Each pass waits 0.2 s twice and flips the renderer, so 16 passes last about 6.4
				// s. Delai starts at 0.
				while(Delai < 16)
				{
					yield return new WaitForSeconds(0.2f);
					if(Allum==0)
						GetComponent<Renderer>().enabled = false;
					else
						GetComponent<Renderer>().enabled = true;

					yield return new WaitForSeconds(0.2f);
					if(Allum==0)
						GetComponent<Renderer>().enabled = true;
					else
						GetComponent<Renderer>().enabled = false;

					Delai+=1;
				}

				// Storing 1 makes the next start skip the blink and go straight to the settled
				// state.
				if(Delai>=16)
					Bmenu.TabNiv[NumNiv][NumCoul][VoyCoul]=1;
			}
					
			// This is checked after the blink, so a light that just finished blinking settles here
			// too.
			if(Bmenu.TabNiv[NumNiv][NumCoul][VoyCoul]==1)
			{
				if(Allum==0)
					GetComponent<Renderer>().enabled = false;
				else
					GetComponent<Renderer>().enabled = true;
			}
		}

		if(Bmenu.ModeJ==2)
		{
			if(Bmenu.Niv==VoyCoul && Bmenu.Fin==2)
			{
				while(Delai < 16)
				{
					yield return new WaitForSeconds(0.2f);
					if(Allum==0)
						GetComponent<Renderer>().enabled = false;
					else
						GetComponent<Renderer>().enabled = true;

					yield return new WaitForSeconds(0.2f);
					if(Allum==0)
						GetComponent<Renderer>().enabled = true;
					else
						GetComponent<Renderer>().enabled = false;

					Delai+=1;
				}
			}

			if(Bmenu.Niv>VoyCoul || (Bmenu.Niv==VoyCoul && Bmenu.Fin!=2) ||Delai>=16)
			{
				if(Allum==0)
					GetComponent<Renderer>().enabled = false;
				else
					GetComponent<Renderer>().enabled = true;
			}
		}

		// This runs last and overrides the choices above, showing the renderer whatever Allum is.
		if((Bmenu.ModeJ==1 && Bmenu.TabNiv[3][0][0]==3) || (Bmenu.ModeJ==2 && Bmenu.Niv==15) )
		{
			GetComponent<Renderer>().enabled = true;
		}
	}
}
