/*
 * Fades a target's material alpha in and out, driven by Bmenu.AffCible. State 1 fades in up to a
 * ceiling and then sets 2; state 3 fades out to 0 and then sets 0. BIntro.AffCibl advances 0 to 1
 * and 2 to 3.
 */
using UnityEngine;

public class BCible : MonoBehaviour
{

	/// <summary>
	/// Coul holds the alpha last written; COUL is the fade-in ceiling chosen in Start.
	/// </summary>
	private float Coul;
	private float COUL;

	public virtual void Start()
	{
		// TestSc 0, 2 or 3 gives full opacity; any other value caps alpha at 0.6.
		if (Bmenu.TestSc == 0 || Bmenu.TestSc == 2 || Bmenu.TestSc == 3)
		{
			COUL = 1;
		}
		else
		{
			COUL = 0.6f;
		}
	}

	public virtual void Update()
	{
		if (Bmenu.AffCible == 1)
		{
			if (Coul < COUL)
			{
				// Alpha rises 0.6 per second, so from 0 it takes one second to reach 0.6 and about
				// 1.7 seconds to reach 1. The else branch snaps any overshoot to exactly COUL.
				float tempVar = transform.GetComponent<Renderer>().material.color.a + 0.6f * Time.deltaTime;
				Color tempVar2 = transform.GetComponent<Renderer>().material.color;
				tempVar2.a = tempVar;
				transform.GetComponent<Renderer>().material.color = tempVar2;
				Coul = tempVar;
			}
			else
			{
				float tempVar3 = COUL;
				Color tempVar4 = transform.GetComponent<Renderer>().material.color;
				tempVar4.a = tempVar3;
				transform.GetComponent<Renderer>().material.color = tempVar4;
				Coul = tempVar3;
				Bmenu.AffCible = 2;
			}
		}
		if (Bmenu.AffCible == 3)
		{
			if (Coul > 0)
			{
				// Fading out uses the same 0.6 per second rate, and the else branch clamps the
				// alpha to exactly 0 before AffCible returns to idle.
				float tempVar5 = transform.GetComponent<Renderer>().material.color.a - 0.6f * Time.deltaTime;
				Color tempVar6 = transform.GetComponent<Renderer>().material.color;
				tempVar6.a = tempVar5;
				transform.GetComponent<Renderer>().material.color = tempVar6;
				Coul = tempVar5;
			}
			else
			{
				float tempVar7 = 0;
				Color tempVar8 = transform.GetComponent<Renderer>().material.color;
				tempVar8.a = tempVar7;
				transform.GetComponent<Renderer>().material.color = tempVar8;
				Coul = tempVar7;
				Bmenu.AffCible = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
