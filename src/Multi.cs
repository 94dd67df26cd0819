/*
 * Shows a two-digit multiplier on a short-lived bubble. Start turns Tir.MultiUni and then
 * Tir.MultiDix into texture offsets through OffsetNum, and writes them to the materials of
 * children 1 and 2. Awake schedules DestroyNow, which removes the bubble and those materials. Num,
 * OffsetX and OffsetY are scratch fields shared with OffsetNum, so each OffsetNum call must come
 * right after Num is set.
 */
using System; //Necessaire pour [Serializable]
using UnityEngine;                 //Necessaire pour MonoBehaviour
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement; //Necessaire pour charger une scene

//Script Multi -> script attache a la bulle
//----------------------------------------

[Serializable]
public partial class Multi : MonoBehaviour
{
	private int Num;
	private float OffsetX;
	private float OffsetY;
	
   	public virtual void Start() 
	{
		Num = Tir.MultiUni;
		OffsetNum();		
		// Reading .material gives this renderer its own material, so only this bubble's digit
		// changes. Since mainTextureOffset returns a Vector2 by value, each edit is written back
		// whole.
		Vector2 Offset = transform.GetChild(1).GetComponent<Renderer>().material.mainTextureOffset;
		Offset.x = OffsetX;
		transform.GetChild(1).GetComponent<Renderer>().material.mainTextureOffset = Offset;
		Offset = transform.GetChild(1).GetComponent<Renderer>().material.mainTextureOffset;
		Offset.y = OffsetY;
		transform.GetChild(1).GetComponent<Renderer>().material.mainTextureOffset = Offset;
		Num = Tir.MultiDix;
		OffsetNum();		
		Offset = transform.GetChild(2).GetComponent<Renderer>().material.mainTextureOffset;
		Offset.x = OffsetX;
		transform.GetChild(2).GetComponent<Renderer>().material.mainTextureOffset = Offset;
		Offset = transform.GetChild(2).GetComponent<Renderer>().material.mainTextureOffset;
		Offset.y = OffsetY;
		transform.GetChild(2).GetComponent<Renderer>().material.mainTextureOffset = Offset;
	}

	public virtual void Awake() 
	{
		// The bubble removes itself 1.1 seconds after it appears, with the two digit materials that
		// Start copied.
		Invoke("DestroyNow", 1.1f); 
	}
   
	public virtual void DestroyNow()  
	{ 
		Destroy(transform.GetChild(1).GetComponent<Renderer>().material);
		Destroy(transform.GetChild(2).GetComponent<Renderer>().material);
    	Destroy(gameObject);   
	} 
		
	/// <summary>
	/// Digits sit four to a row: 0–3 at y 0.28, 4–7 at 0.03, 8 and 9 at -0.22, so Num 6 gives
	/// (0.53, 0.03). Any value of 9 or more shows as 9, and a negative one keeps the previous
	/// offsets.
	/// </summary>
	public virtual void OffsetNum() 
	{
		if (Num == 0) { OffsetX = 0.03f; OffsetY = 0.28f;}
		if (Num == 1) { OffsetX = 0.27f; OffsetY = 0.28f;}
		if (Num == 2) { OffsetX = 0.53f; OffsetY = 0.28f;}
		if (Num == 3) { OffsetX = 0.78f; OffsetY = 0.28f;}
		
		if (Num == 4) { OffsetX = 0.03f; OffsetY = 0.03f;}
		if (Num == 5) { OffsetX = 0.27f; OffsetY = 0.03f;}
		if (Num == 6) { OffsetX = 0.53f; OffsetY = 0.03f;}
		if (Num == 7) { OffsetX = 0.78f; OffsetY = 0.03f;}
	
		if (Num == 8) { OffsetX = 0.03f; OffsetY = -0.22f;}
		if (Num >= 9) { OffsetX = 0.27f; OffsetY = -0.22f;}	
	}
}
