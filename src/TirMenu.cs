/*
 * Handles shooting in the menu. On Fire1 with TabPc 0 or 2, it raycasts toward Viz and fires two
 * lasers. Hitting a Bouton, or a Recepteur once AnimF is 3, plays the sound and sets Clic to 1 on
 * that object's MenuBBt or RecepBonus1.
 */
using UnityEngine;

[System.Serializable]
public class TirMenu : MonoBehaviour
{
	public GameObject Viz;
	public GameObject prefabExploz;
	public GameObject Cible;
	public GameObject LazerTir;
	public Transform cam;
	private Quaternion CamRota = default(Quaternion);
	private GameObject BoutonSelec;
	private RaycastHit TirB;

	public virtual void Update()
	{
		// The lasers spawn with the camera's current rotation.
		CamRota = cam.transform.rotation;
		if (Input.GetButtonDown("Fire1"))
		{
			if (Bmenu.TabPc == 0 || Bmenu.TabPc == 2)
			{
				if (UnityEngine.Physics.Raycast(this.transform.position, Viz.transform.position - this.transform.position, out TirB))
				{
					// Lasers fire on any raycast hit, 1 unit to each side in x.
					Instantiate(LazerTir, new Vector3(this.transform.position.x + 1,this.transform.position.y,this.transform.position.z), CamRota);
					Instantiate(LazerTir, new Vector3(this.transform.position.x - 1,this.transform.position.y,this.transform.position.z), CamRota);
					if ((TirB.collider.transform.tag == "Bouton"))
					{
						Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
						this.GetComponent<AudioSource>().Play();
						BoutonSelec = TirB.collider.gameObject;
						((MenuBBt)BoutonSelec.GetComponent(typeof(MenuBBt))).Clic = 1;
					}
					if (TirB.collider.transform.tag == "Recepteur" && Bmenu.AnimF == 3)
					{
						Instantiate(prefabExploz, Viz.transform.position, new Quaternion(0,0,0,0));
						this.GetComponent<AudioSource>().Play();
						BoutonSelec = TirB.collider.gameObject;
						((RecepBonus1)BoutonSelec.GetComponent(typeof(RecepBonus1))).Clic = 1;
					}
				}
			}
		}
	}
}
