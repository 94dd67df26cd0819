/*
 * Ties a sound's pitch to the level speed Bmenu.VitNiv, and only the exact values 1, 1.2 and 1.4
 * change it. Each PlayPolyPlus request fades the volume up to 0.1 once.
 */
using System; //Necessaire pour [Serializable]
using UnityEngine;                 //Necessaire pour MonoBehaviour
using UnityEngine.UI;

[Serializable]
public partial class PolyPlus : MonoBehaviour
{
	public AudioSource Son;

   	public virtual void Start() 
	{
		if (Bmenu.VitNiv == 1) Son.pitch = 1.56f;
		if (Bmenu.VitNiv == 1.4f) Son.pitch = 1.1f;
		if (Bmenu.IntroRetour == 1) Son.volume = 0.1f;
	}

   
   public virtual void Update() 
   {
	  if (Bmenu.PlayPolyPlus == 1)
	  {  
	   // Rises 0.2 per second; the first frame past 0.1 snaps back and clears the request.
	   if (Son.volume <= 0.1f) Son.volume = Son.volume + 0.2f * Time.deltaTime;
	   else {Son.volume = 0.1f; Bmenu.PlayPolyPlus = 0;}
	  }  
	  if (Bmenu.VitNiv == 1) Son.pitch = 1.56f;
	  if (Bmenu.VitNiv == 1.2f) Son.pitch = 1.3f;
	  if (Bmenu.VitNiv == 1.4f) Son.pitch = 1.1f;	  
   }
}
