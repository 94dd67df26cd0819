/*
 * When a collider tagged Bulle0 to Bulle8 enters this trigger, it plays the attached AudioSource
 * and sets static flags in Bmenu and Tir. System picks the behaviour: 0 sets Bmenu.TropBill, and 1
 * arms Bmenu.AlarmTropBill and marks the Tir.VoyColli slots matching the parent's Rot.RotZ angle.
 */
using UnityEngine;

[System.Serializable]
public class TrigerBull : MonoBehaviour
{
	public int System;
	public float Axrot;

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Bulle0")||other.gameObject.CompareTag("Bulle1")||other.gameObject.CompareTag("Bulle2")||other.gameObject.CompareTag("Bulle3")||other.gameObject.CompareTag("Bulle4")||other.gameObject.CompareTag("Bulle5")||other.gameObject.CompareTag("Bulle6")||other.gameObject.CompareTag("Bulle7")||other.gameObject.CompareTag("Bulle8"))
		{
			if(System==0)
			{
				GetComponent<AudioSource>().Play();
				Bmenu.TropBill=1;
			}

			// Adding 4 blocks further hits here until other code brings AlarmTropBill back to 0.
			if(System==1 && Bmenu.AlarmTropBill==0)
			{
				Bmenu.AlarmTropBill+=4;
				GetComponent<AudioSource>().Play();
				Axrot=this.transform.parent.gameObject.GetComponent<Rot>().RotZ;
				// Ranges overlap at their edges, so RotZ = -34 sets slots 0 and 1. Slot 1 covers
				// both -35..0 and -341..-360.
				if(Axrot<=-33 && Axrot>=-87)
					Tir.VoyColli[0]=1;
				if((Axrot>=-35 && Axrot<=0) ||(Axrot<=-341 && Axrot>=-360))
					Tir.VoyColli[1]=1;
				if(Axrot<=-290 && Axrot>=-344)
					Tir.VoyColli[2]=1;
				if(Axrot<=-238 && Axrot>=-292)
					Tir.VoyColli[3]=1;
				if(Axrot<=-187 && Axrot>=-241)
					Tir.VoyColli[4]=1;
				if(Axrot<=-136 && Axrot>=-190)
					Tir.VoyColli[5]=1;
				if(Axrot<=-85 && Axrot>=-139)
					Tir.VoyColli[6]=1;

				Axrot=0;
			}
		}
	}
}
