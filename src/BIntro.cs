/*
 * Runs an intro sequence shared by several objects, told apart by logo. Logo 0 fades out and is
 * destroyed; logos 1 and 2 drive alpha cut-off shader values on a clock measured from Start; logo
 * 2 also twists its mesh; logo 3 plays the mechanism animations. Progress is published through
 * Bmenu.AnimF (5 to 9) for other scripts. With Bmenu.IntroRetour at 1, logos below 3 are destroyed
 * at Start, and the surviving objects play MecanikRetour1 once. AnimF -10 or -12 starts the
 * closing animation on logo 3, and FinMenu advances those states.
 */
using UnityEngine;

public class BIntro : MonoBehaviour
{

	/// <summary>
	/// Selects the object's role. Update changes 3 to 4 once the closing animation starts, so that
	/// animation is triggered only once.
	/// </summary>
	public int logo;
	/// <summary>
	/// Shifts logo 1's timing: the fade-in starts 0.3 + Decal seconds after Start, and the
	/// fade-back starts at 7 - 2 * Decal seconds.
	/// </summary>
	public float Decal;

	private float twist;
	private float TpsIntro;
	private int stop;
	private float TdeltaT;
	private float alphamask;
	private float alphacutoff;
	private float alphaSmooth;
	/// <summary>
	/// The unmodified mesh data is captured on the first twist frame, so each frame twists from the
	/// original shape instead of compounding earlier twists.
	/// </summary>
	private Vector3[] baseVertices;
	private Vector3[] baseNormals;
	private float Vtwist;
	private float AccelTwist;

	/// <summary>
	/// twist is multiplied by a vertex's height to give its rotation in radians. Starting at 15, a
	/// vertex at y 0.1 turns 1.5 radians.
	/// </summary>
	public BIntro()
	{
		twist = 15f;
		alphamask = 0.7f;
		alphacutoff = 1f;
		AccelTwist = 6.5f;
	}

	public virtual void Start()
	{
		TpsIntro = Time.fixedTime;
		if (Bmenu.IntroRetour == 1 && logo < 3)
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	public virtual void Update()
	{
		TdeltaT = Time.deltaTime;
		if (logo == 1 || logo == 2)
		{
			this.GetComponent<Renderer>().material.SetFloat("_AlphaCutOffMask", alphacutoff);
			this.GetComponent<Renderer>().material.SetFloat("_AlphaCutOffSmooth", alphaSmooth);
			this.GetComponent<Renderer>().material.SetFloat("_AlphaMask", alphamask);
		}
		if (logo == 0)
		{
			if (this.GetComponent<Renderer>().material.color.a > 0)
			{
				float tempVar = this.GetComponent<Renderer>().material.color.a - 0.8f * TdeltaT;
				Color tempVar2 = this.GetComponent<Renderer>().material.color;
				tempVar2.a = tempVar;
				this.GetComponent<Renderer>().material.color = tempVar2;
			}
			else
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		// Between 0.3 + Decal and 5.5 seconds, smoothing first rises to 1 at 0.9 per second, which
		// takes about 1.1 s. Only then does the cut-off drop, at 0.25 per second, so going from 1
		// to 0 would take 4 seconds.
		if (logo == 1 && !(TpsIntro + 0.3f + Decal >= Time.fixedTime) && !(TpsIntro + 5.5f <= Time.fixedTime) && alphacutoff > 0)
		{
			if (alphaSmooth < 1)
			{
				alphaSmooth += 0.9f * TdeltaT;
			}
			else if (alphaSmooth > 0)
			{
				alphacutoff -= 0.25f * TdeltaT;
			}
		}
		// After 7 - 2 * Decal seconds, the cut-off climbs back to 1 at 0.4 per second, and then
		// smoothing falls at 1 per second.
		if (logo == 1 && TpsIntro + 7 - 2 * Decal < Time.fixedTime)
		{
			if (alphacutoff < 1)
			{
				alphacutoff += 0.4f * TdeltaT;
			}
			else if (alphaSmooth > 0)
			{
				alphaSmooth -= 1 * TdeltaT;
			}
		}
		if (logo == 2)
		{
			// After 8 seconds logo 2 appears and untwists from 15: its speed grows by AccelTwist per
			// second while twist is above 7, then shrinks. Scale grows at 1.2/s until y reaches
			// 4.33.
			if (!(TpsIntro + 8 >= Time.fixedTime) && stop < 2)
			{
				if (stop < 1)
				{
					this.GetComponent<Renderer>().enabled = true;
					stop = 1;
				}
				if (twist > 0)
				{
					if (alphaSmooth < 1)
					{
						alphaSmooth += 0.4f * TdeltaT;
					}
					else
					{
						alphacutoff -= 1.2f * TdeltaT;
					}
					twist -= Vtwist * TdeltaT;
					if (twist > 7)
					{
						Vtwist += AccelTwist * TdeltaT;
					}
					else
					{
						Vtwist -= AccelTwist * TdeltaT;
					}
					if (this.transform.localScale.y < 4.33f)
					{
						float tempVar3 = this.transform.localScale.x + 1.2f * TdeltaT;
						Vector3 tempVar4 = this.transform.localScale;
						tempVar4.x = tempVar3;
						this.transform.localScale = tempVar4;
						float tempVar5 = this.transform.localScale.y + 1.2f * TdeltaT;
						Vector3 tempVar6 = this.transform.localScale;
						tempVar6.y = tempVar5;
						this.transform.localScale = tempVar6;
					}
				}
				else
				{
					// Once twist crosses 0 it is clamped there, and the cut-off finishes dropping.
					// Stop 3 then ends the untwist, sets smoothing to 1.5 and signals AnimF 5.
					twist = 0;
					if (alphacutoff > 0)
					{
						alphacutoff -= 0.8f * TdeltaT;
					}
					else
					{
						stop = 3;
						alphaSmooth = 1.5f;
						Bmenu.AnimF = 5;
					}
				}
			}
			// From 12 seconds with stop 3, the mesh twists about Z at 2.9 per second. Meanwhile
			// the cut-off returns to 1, after which smoothing fades.
			if (!(TpsIntro + 12 >= Time.fixedTime) && stop == 3)
			{
				twist += 2.9f * TdeltaT;
				if (alphacutoff < 1)
				{
					alphacutoff += 0.8f * TdeltaT;
				}
				else
				{
					alphaSmooth -= 0.4f * TdeltaT;
				}
			}
			// Later thresholds overwrite earlier ones within the same frame, so AnimF reads 7,
			// then 8, then 9 as time passes. Destroy takes effect only after the current frame.
			if (!(TpsIntro + 16 >= Time.fixedTime))
			{
				Bmenu.AnimF = 7;
			}
			if (!(TpsIntro + 16.4f >= Time.fixedTime))
			{
				Bmenu.AnimF = 8;
			}
			if (!(TpsIntro + 16.8f >= Time.fixedTime))
			{
				stop = 4;
				Bmenu.AnimF = 9;
				GameObject.Destroy(this.gameObject);
			}
		}
		// The title object, logo -1, plays TitreArv once the untwist has signalled AnimF 5.
		if (Bmenu.AnimF == 5 && logo == -1)
		{
			this.GetComponent<Animation>().Play("TitreArv");
		}
		if (logo == 2)
		{
			// MeshFilter.mesh gives this object its own mesh instance, so the edits below leave
			// the shared asset untouched.
			Mesh mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
			if (baseVertices == null)
			{
				baseVertices = mesh.vertices;
			}
			if (baseNormals == null)
			{
				baseNormals = mesh.normals;
			}
			Vector3[] vertices = new Vector3[baseVertices.Length];
			Vector3[] normals = new Vector3[baseVertices.Length];
			// Below stop 2, each vertex turns about Y by its y times twist. At stop 3, each vertex
			// turns about Z by its z times twist.
			if (stop < 2)
			{
				for (int i = 0; i < vertices.Length; i++)
				{
					vertices[i] = YTwist(baseVertices[i], baseVertices[i].y * twist);
					normals[i] = YTwist(baseNormals[i], baseVertices[i].y * twist);
				}
			}
			if (stop == 3)
			{
				for (int i = 0; i < vertices.Length; i++)
				{
					vertices[i] = ZTwist(baseVertices[i], baseVertices[i].z * twist);
					normals[i] = ZTwist(baseNormals[i], baseVertices[i].z * twist);
				}
			}
			mesh.vertices = vertices;
			mesh.normals = vertices;
			// Normals are rebuilt from the twisted triangles, and the bounds are recomputed
			// because the vertices have moved.
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
		}
		// Setting stop to 4 makes the return animation start only once.
		if (Bmenu.IntroRetour == 1 && stop != 4)
		{
			Bmenu.AnimF = 6;
			this.GetComponent<Animation>().Play("MecanikRetour1");
			stop = 4;
		}
		if (Bmenu.IntroRetour == 0)
		{
			// Without a return, logo 3 starts MecanikDep once, 14 seconds after Start.
			if (logo == 3 && !(TpsIntro + 14 >= Time.fixedTime))
			{
				if (stop != 4)
				{
					this.GetComponent<Animation>().Play("MecanikDep");
					Bmenu.AnimF = 6;
					stop = 4;
				}
			}
		}
		if (logo == 3)
		{
			if (Bmenu.AnimF == -10 || Bmenu.AnimF == -12)
			{
				this.GetComponent<AudioSource>().Play();
				this.GetComponent<Animation>().Play("MecanikFin");
				logo = 4;
			}
		}
	}

	public virtual void PlaySon()
	{
		this.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Faid is raised only in ModeJ 2 and 3.
	/// </summary>
	public virtual void lanceFaid()
	{
		if (Bmenu.ModeJ == 3 || Bmenu.ModeJ == 2)
		{
			Bmenu.Faid = 1;
		}
	}

	/// <summary>
	/// Advances the closing states, -10 to -11 and -12 to -13. Any other AnimF value is left
	/// unchanged.
	/// </summary>
	public virtual void FinMenu()
	{
		if (Bmenu.AnimF == -10)
		{
			Bmenu.AnimF = -11;
		}
		if (Bmenu.AnimF == -12)
		{
			Bmenu.AnimF = -13;
		}
	}

	/// <summary>
	/// Rotates pos about the Y axis by t radians. Example: (1,0,0) with t = π/2 gives (0,0,1).
	/// </summary>
	public virtual Vector3 YTwist(Vector3 pos, float t)
	{
		float r = Mathf.Sin(t);
		float s = Mathf.Cos(t);
		Vector3 yPos = Vector3.zero;
		yPos.x = pos.x * s - pos.z * r;
		yPos.z = pos.x * r + pos.z * s;
		yPos.y = pos.y;
		return yPos;
	}

	/// <summary>
	/// Rotates pos about the Z axis by t radians. Example: (1,0,0) with t = π/2 gives (0,1,0).
	/// </summary>
	public virtual Vector3 ZTwist(Vector3 pos, float t)
	{
		float r = Mathf.Sin(t);
		float s = Mathf.Cos(t);
		Vector3 Pos = Vector3.zero;
		Pos.x = pos.x * s - pos.y * r;
		Pos.z = pos.z;
		Pos.y = pos.x * r + pos.y * s;
		return Pos;
	}

	/// <summary>
	/// Rotates pos about the X axis by t radians. Example: (0,1,0) with t = π/2 gives (0,0,1).
	/// </summary>
	public virtual Vector3 XTwist(Vector3 pos, float t)
	{
		float r = Mathf.Sin(t);
		float s = Mathf.Cos(t);
		Vector3 Pos = Vector3.zero;
		Pos.x = pos.x;
		Pos.z = pos.y * r + pos.z * s;
		Pos.y = pos.y * s - pos.z * r;
		return Pos;
	}

	public virtual void DeletObj()
	{
		GameObject.Destroy(this.gameObject);
	}

	public virtual void PlayPoly()
	{
		Bmenu.PlayPolyPlus = 1;
	}

	/// <summary>
	/// Steps BCible's fade state: 0 becomes fade-in 1, and fully shown 2 becomes fade-out 3. Values
	/// 1 and 3, which mean a fade is in progress, are left alone.
	/// </summary>
	public virtual void AffCibl()
	{
		if (Bmenu.AffCible == 0)
		{
			Bmenu.AffCible = 1;
		}
		if (Bmenu.AffCible == 2)
		{
			Bmenu.AffCible = 3;
		}
	}

	public virtual void Main()
	{
	}
}
