/*
 * Opens an on-screen keyboard whenever Bmenu.BtPseudo, BtPassw or BtSav is 1, and mirrors TextKeyb
 * into the nickname or password field each frame. When TextKeyb holds the sentinel
 * "enregistrement", the field is committed to Bmenu and its flag is cleared. Once all three flags
 * are 0, the keyboard hides and its rotation resets. BtEnter commits from a button instead.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the keyboard while a nickname, password or save entry is open and copies typed text into
/// the matching field. Ouvert marks it as open so setup runs once per opening.
/// </summary>
public class BKeyboard : MonoBehaviour
{

	public GameObject Clavier;
	public GameObject CanvasK;
	public Text TextKeyb;
	public InputField TextPseudo;
	public InputField TextPassw;
	[System.NonSerialized]
	public static int ClavierAngle;
	/// <summary>
	/// 0 while closed and 1 while open; it keeps the opening setup from repeating every frame.
	/// </summary>
	private int Ouvert;
	private object ClavierEfem;

	public virtual void Update()
	{
		if (Bmenu.BtPseudo == 1 || Bmenu.BtPassw == 1 || Bmenu.BtSav == 1)
		{
			if (Ouvert == 0)
			{
				// The keyboard turns 50 degrees for the save panel, and -55 degrees for the high
				// score panel unless TestSc is 3.
				if (Bmenu.TabSave == 1)
				{
					transform.localRotation = Quaternion.Euler(0, 50, 0);
				}
				if (Bmenu.TabHScor == 1 && Bmenu.TestSc != 3)
				{
					transform.localRotation = Quaternion.Euler(0, -55, 0);
				}
				if (Bmenu.BtPseudo == 1)
				{
					TextKeyb.text = TextPseudo.text = string.Empty;
				}
				if (Bmenu.BtPassw == 1)
				{
					TextKeyb.text = TextPassw.text = string.Empty;
				}
				Clavier.SetActive(true);
				CanvasK.SetActive(true);
				Ouvert = 1;
			}
			if (Bmenu.BtPseudo == 1)
			{
				if (TextKeyb.text != "enregistrement")
				{
					TextPseudo.text = TextKeyb.text;
				}
				else
				{
					// A changed nickname sets ModifPseudo and clears the stored password, the
					// password field and VerifPass, so a password must be entered again.
					if (Bmenu.pseudo != TextPseudo.text)
					{
						Bmenu.pseudo = TextPseudo.text;
						Bmenu.ModifPseudo = 1;
						Bmenu.motdepasse = string.Empty;
						TextPassw.text = string.Empty;
						Bmenu.VerifPass = 0;
					}
					Bmenu.BtPseudo = 0;
					TextKeyb.text = string.Empty;
				}
			}
			if (Bmenu.BtPassw == 1)
			{
				if (TextKeyb.text != "enregistrement")
				{
					TextPassw.text = TextKeyb.text;
				}
				else
				{
					Bmenu.motdepasse = TextPassw.text;
					Bmenu.BtPassw = 0;
					TextKeyb.text = string.Empty;
				}
			}
		}
		if (Bmenu.BtSav == 0 && Bmenu.BtPseudo == 0 && Bmenu.BtPassw == 0 && Ouvert == 1)
		{
			Clavier.SetActive(false);
			CanvasK.SetActive(false);
			transform.localRotation = Quaternion.Euler(0, 0, 0);
			Ouvert = 0;
		}
		// A save request while the save panel is closed writes "enregistrementNul" into TextKeyb
		// and drops the request.
		if (Bmenu.BtSav == 1 && Bmenu.TabSave == 0)
		{
			TextKeyb.text = "enregistrementNul";
			Bmenu.BtSav = 0;
		}
		// The keyboard is destroyed once Cam.OkCalibrage reaches 1.
		if (Cam.OkCalibrage == 1)
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Unlike the sentinel path, a nickname change here keeps the stored password. Both flags are
	/// cleared even when nothing changed.
	/// </summary>
	public virtual void BtEnter()
	{
		if (Bmenu.BtPseudo == 1 && Bmenu.pseudo != TextPseudo.text)
		{
			Bmenu.pseudo = TextPseudo.text;
			Bmenu.ModifPseudo = 1;
			Bmenu.VerifPass = 0;
		}
		if (Bmenu.BtPassw == 1)
		{
			Bmenu.motdepasse = TextPassw.text;
		}
		Bmenu.BtPassw = 0;
		Bmenu.BtPseudo = 0;
		TextKeyb.text = string.Empty;
	}

	public virtual void Main()
	{
	}
}
