/*
 * Drives the duel scene's panels each frame from static flags in Bmenu and Cam. The game and score
 * panels follow Cam.OkCalibrage. The purchase panels open only while Verouil is 0 and are
 * destroyed once it becomes 1.
 */
using UnityEngine;

public class AffCanvasDuel : MonoBehaviour
{

	public GameObject CanvasJeu;
	public GameObject CanvasScore;
	public GameObject CanvasHSc;
	public GameObject CanvasMatchM;
	public GameObject CanvasLoadP;
	public GameObject CanvasBuy;
	public GameObject CanvasPseudo;
	public GameObject CanvasAchat;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Bmenu.Connect == 2 && Cam.OkCalibrage == 0)
		{
			CanvasJeu.SetActive(true);
		}
		if (Cam.OkCalibrage == 3)
		{
			CanvasScore.SetActive(true);
		}
		if (Bmenu.TabMatchMaker == 4)
		{
			CanvasLoadP.SetActive(true);
		}
		if (Bmenu.TabAcha == 1 && Bmenu.Verouil == 0)
		{
			CanvasBuy.SetActive(true);
		}
		if (Bmenu.TabBuy == 1 && Bmenu.Verouil == 0)
		{
			CanvasAchat.SetActive(true);
		}
		if (Bmenu.Verouil == 1)
		{
			GameObject.Destroy(CanvasAchat.gameObject);
			GameObject.Destroy(CanvasBuy.gameObject);
		}
		// The match maker panel hides while OkCalibrage is 1 or 2, and shows for 0, 3 or any other
		// value.
		if ((Cam.OkCalibrage > 0 && Cam.OkCalibrage < 3))
		{
			CanvasMatchM.SetActive(false);
		}
		else
		{
			CanvasMatchM.SetActive(true);
		}
		if (Bmenu.TabHScor == 1)
		{
			CanvasHSc.SetActive(true);
			// CachBt 2 is the high score state that AffBouton reads to pick its buttons.
			Bmenu.CachBt = 2;
		}
	}

	public virtual void Main()
	{
	}
}
