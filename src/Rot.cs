/*
 * Spins the object about local z at VRotZ divided by Bmenu.VitNiv degrees per second, wrapping
 * RotZ back up past -360.
 */
using UnityEngine;

public class Rot : MonoBehaviour
{
	public	float VRotZ =0;
	public	float RotZ = 0;

	// Update is called once per frame
	public virtual void Update () {
		if (Bmenu.AnimF >= 6 || Bmenu.TestSc >= 0)
		{
			RotZ = RotZ + VRotZ / Bmenu.VitNiv * Time.deltaTime;
			if (RotZ <= -360)
				RotZ = RotZ + 360;
			if (VRotZ != 0)
				transform.localRotation = Quaternion.Euler(0,0,RotZ); 
		}
	}
}
