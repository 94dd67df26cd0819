/*
 * Plays a looping rhythm for one rotating ring. Each frame it advances an angle that is also kept
 * in Bmenu.RZ[Num]. Every 360 / Poly degrees it plays the next step's pitch from TabtPich. The
 * step index is stored in Bmenu.TabDecompt and the angle in RZ, so a new instance resumes from
 * them. Ring 9 schedules the end when Bmenu.Fin is set, and cancels it when Tir.EtatPlayer becomes
 * 2.
 */
using UnityEngine;

public class BbtPolySon : MonoBehaviour
{

	public int Num;
	public int MutPoly;
	public float Poly;
	public float VRotZ;
	public float VolPoly;
	public int RetardPoly;
	public int StopPoly;
	public float Delai;
	public AudioSource Son;
	public float[] TabtPich;

	public BbtPolySon()
	{
		MutPoly = 1;
		VolPoly = 0.5f;
	}

	private int StartStop;
	private int Select;
	private float RotZ;
	private float VRot;
	private float PolyRep;
	private float PolySon;
	private int decompt;
	private int NbTour;

	public virtual void Start()
	{
		// Example: Poly 8 gives PolyRep 45, so with decompt 3 the next note fires at 135 degrees
		// plus Delai.
		PolyRep = 360 / Poly;
		RotZ = Bmenu.RZ[Num];
		decompt = (int)Bmenu.TabDecompt[Num];
		PolySon = PolyRep * decompt;
		if (Bmenu.IntroRetour == 1)
		{
			NbTour = 6;
		}
	}

	public virtual void Update()
	{
		VRot = VRotZ * Bmenu.TimeVRotZ;
		RotZ += VRot;
		Bmenu.RZ[Num] = Bmenu.RZ[Num] + VRot;
		// Only the shared angle wraps at 360. The local RotZ keeps growing, and so does PolySon
		// alongside it.
		if (Bmenu.RZ[Num] >= 360 + Delai)
		{
			Bmenu.RZ[Num] = Bmenu.RZ[Num] - 360;
			NbTour++;
			// On ring 9 after Fin, RetardPoly takes the current turn count and StopPoly becomes 1,
			// so the object is destroyed at the next full turn. On a loss, the current step's
			// pitch becomes -0.4 and the rotation speed becomes 40.
			if (Num == 9 && Bmenu.Fin >= 1 && StopPoly == 0)
			{
				RetardPoly = NbTour;
				StopPoly = 1;
				if (Tir.EtatPlayer == -1 || Bmenu.WinLose == -1)
				{
					TabtPich[decompt] = -0.4f;
					VRotZ = 40;
				}
			}
		}
		if (NbTour >= RetardPoly && StartStop == 0)
		{
			StartStop = 1;
		}
		if (NbTour >= RetardPoly + StopPoly && StartStop == 1)
		{
			StartStop = 0;
			GameObject.Destroy(this.gameObject);
		}
		if (RotZ >= PolySon + Delai)
		{
			PolySon += PolyRep;
			if (TabtPich[decompt] != 0 && StartStop == 1)
			{
				if (MutPoly == 1)
				{
					Son.pitch = TabtPich[decompt];
					Son.Play();
				}
			}
			// decompt wraps to 0 after step Poly - 1. For example, Poly 8 counts 0 through 7.
			if (decompt == Poly - 1)
			{
				decompt = 0;
			}
			else
			{
				decompt++;
			}
			Bmenu.TabDecompt[Num] = decompt;
		}
		// When Tir.EtatPlayer reaches 2, the scheduled stop is cancelled.
		if (Num == 9 && StopPoly == 1 && Tir.EtatPlayer == 2)
		{
			StopPoly = 0;
			RetardPoly = 0;
		}
	}

	public virtual void Main()
	{
	}
}
