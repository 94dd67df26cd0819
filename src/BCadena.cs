/*
 * Shows padlock objects while Bmenu.Verouil is 0, and destroys itself with TabBuy cleared once
 * Verouil is 1. CadenaA covers ModeJ 1 beyond level 0, and CadenaB covers other modes above level
 * 3. At AnimF 4, the padlock for the current mode hides.
 */
using UnityEngine;

public class BCadena : MonoBehaviour
{

	public GameObject CadenaA;
	public GameObject CadenaB;

	public virtual void Start()
	{
		if (Bmenu.Verouil == 1)
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	public virtual void Update()
	{
		if (Bmenu.Verouil == 1)
		{
			Bmenu.TabBuy = 0;
			GameObject.Destroy(this.gameObject);
		}
		if (Bmenu.Verouil == 0)
		{
			if (Bmenu.AnimF == 3)
			{
				if (Bmenu.ModeJ == 1 && Bmenu.Niv > 0)
				{
					CadenaA.SetActive(true);
				}
				else if (Bmenu.Niv > 3)
				{
					CadenaB.SetActive(true);
				}
			}
			if (Bmenu.AnimF == 4)
			{
				if (Bmenu.ModeJ == 1)
				{
					CadenaA.SetActive(false);
				}
				else
				{
					CadenaB.SetActive(false);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
