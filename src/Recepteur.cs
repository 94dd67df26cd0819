using UnityEngine;

/// <summary>
/// Round receptor: blinks the last shot colour, sounds the time-out alarm, fires end-of-round
/// bursts and plays rising notes.
/// </summary>
public class Recepteur : MonoBehaviour
{
	public GameObject[] prefabExplozBul;
	public Material[] DerMatBul;
	public GameObject Sphere;
	public GameObject Alarm;
	public GameObject Halo;
	private GameObject Exploz;

    private int uneFois = 0;
    private float Tps = 0;
    private float TpsAlarm = 0;
    private int Alterne = 0; // alternance de lumière
    private int EtapeFin; // permet de jouer qu'une seule fois
	private int AlarmAllum = 0; // permet de gérer l'alarme du récepteur
    /// <summary>
    /// DelaiAlarm is the wait between alarm flashes: it drops by 0.04 per flash down to 0.2, and 2 marks
    /// that the replay animation has started.
    /// </summary>
    private float DelaiAlarm = 1; // permet de gérer la puissance et la vitesse de l'alarme vers 2 ou vers 0.2
    private float NumNote = 1f; // CLose Encounter of the 3rd kind
	private int OkConnect = 0; // Empêche de lancer Dp plusieurs fois

    // Update is called once per frame
    public virtual void Update()
    {
        // pour le retour à l'accueil
        if (Bmenu.TestSc == 3)
			if (Bmenu.RePlay == 5)
				if (DelaiAlarm == 2)
				{
	            	Tps = 0;
	            	TpsAlarm = 0;
	            	OkConnect = 0;
	            	Alterne = 0;
	            	EtapeFin = 0;
					AlarmAllum = 0;
	            	DelaiAlarm = 1;
	            	NumNote = 1f;
	            	uneFois = 0;
					GetComponent<AudioSource>().pitch = 2.6f;
                	// Volume 0 mutes the receptor until the round sounds raise it again.
                	GetComponent<AudioSource>().volume = 0;
				}
        // Pour lancer DP, animation de position en début de partie MODE DUEL
        if (Bmenu.TestSc == 3 && Bmenu.Connect >= 2 && OkConnect == 0)
        {
            this.GetComponent<Animation>().Play("ReceptDP");
            OkConnect = 1;
        }
		if (Bmenu.TestSc == 0) // Lancement du temps
		{
			if (Bmenu.Crono == 0) 
                this.GetComponent<Animation>().Play("ReceptCrono");
            // Blinks between the last shot colour and DerMatBul[7] when at most one light is left
            // off; Tir.DerCoul > -1 means a colour has been shot.
            if (Bmenu.NbVoyantEtein <= 1 && Bmenu.NbVoyantAllum != 0 && Tir.DerCoul > -1) // fonctionne mode1 et mode2
            {
                if (Tps < Time.fixedTime) // Changemant de lumière
                {
                    if (Alterne == 0)
                    {
                        Alterne = 1;
                        Sphere.GetComponent<Renderer>().material = DerMatBul[Tir.DerCoul];
                        Exploz = prefabExplozBul[Tir.DerCoul];
                    }
                    else
                    {
                        Alterne = 0;
                        Sphere.GetComponent<Renderer>().material = DerMatBul[7];
                    }
                    Tps = Time.fixedTime + 0.5f;
                }
            }
            // Under 20 on Crono the alarm speeds up: each flash is lit 0.2 s, then dark for DelaiAlarm, so
            // the dark gap shrinks from 1 s toward 0.2 s.
            if (Bmenu.Crono < 20 && Bmenu.Fin == 0)
				{
					if (TpsAlarm < Time.fixedTime)
						if (AlarmAllum == 0)
						{
							AlarmAllum = 1;
							if (DelaiAlarm>0.2f)
                            DelaiAlarm -= 0.04f;
	                        Alarm.GetComponent<Renderer>().enabled = true;
	                        Halo.GetComponent<Renderer>().enabled = true;
	                        GetComponent<AudioSource>().Play();
		                        GetComponent<AudioSource>().pitch =  GetComponent<AudioSource>().pitch + 0.05f;
                                // Once Crono reaches 0 each beep lowers the volume by 0.05 while
                                // the pitch keeps rising by 0.05.
                                if (Bmenu.Crono == 0)
		                           GetComponent<AudioSource>().volume =  GetComponent<AudioSource>().volume - 0.05f;
                            TpsAlarm = Time.fixedTime + 0.2f;
						}
						else
						{
							AlarmAllum = 0;
	                        Alarm.GetComponent<Renderer>().enabled = false;
	                        Halo.GetComponent<Renderer>().enabled = false;
	                        TpsAlarm = Time.fixedTime + DelaiAlarm;
	                    }


				}
		}  
        if (Bmenu.TestSc == 0 || ( Bmenu.TestSc == 3 && Cam.OkCalibrage == 1) ) // lancement en fin de temps
        {
            // uneFois counts ten end-of-time notes, one per frame, each 0.2 higher in pitch.
            if (Tir.NbCoul <= 1 && Bmenu.Fin == 0 && uneFois < 10)
            if (Bmenu.NbVoyantAllum == 0 || Bmenu.TestSc == 3)
            {
                if (uneFois == 0)
                    GetComponent<AudioSource>().pitch = 1f;
                    
                // On the tenth note the receptor takes the first colour index whose NbBul is
                // non-zero, or Tir.Mat and Tir.Coul when all seven are zero.
                if (uneFois == 9) // pour jouer les animations de position à la fin
                {
                	// pour MODE DUEL
                	GetComponent<Animation>().Play("ReceptFP");
                        if (Tir.NbBul[0] != 0)
                        {
                            Sphere.GetComponent<Renderer>().material = DerMatBul[0];
                            Bmenu.CoulFin = 0;
                        }
                        else
                            if (Tir.NbBul[1] != 0)
                            {
                                Sphere.GetComponent<Renderer>().material = DerMatBul[1];
                                Bmenu.CoulFin = 1;
                            }
                            else
                                if (Tir.NbBul[2] != 0)
                                {
                                    Sphere.GetComponent<Renderer>().material = DerMatBul[2];
                                    Bmenu.CoulFin = 2;
                                }
                                else
                                    if (Tir.NbBul[3] != 0)
                                    {
                                        Sphere.GetComponent<Renderer>().material = DerMatBul[3];
                                        Bmenu.CoulFin = 3;
                                    }
                                    else
                                        if (Tir.NbBul[4] != 0)
                                        {
                                            Sphere.GetComponent<Renderer>().material = DerMatBul[4];
                                            Bmenu.CoulFin = 4;
                                        }
                                        else
                                            if (Tir.NbBul[5] != 0)
                                            {
                                                Sphere.GetComponent<Renderer>().material = DerMatBul[5];
                                                Bmenu.CoulFin = 5;
                                            }
                                            else
                                                if (Tir.NbBul[6] != 0)
                                                {
                                                    Sphere.GetComponent<Renderer>().material = DerMatBul[6];
                                                    Bmenu.CoulFin = 6;
                                                }
                                                else
                                                {
                                                    Sphere.GetComponent<Renderer>().material = Tir.Mat;
                                                    Bmenu.CoulFin = Tir.Coul;
                                                }
                }
                GetComponent<AudioSource>().volume = 0.1f;
                GetComponent<AudioSource>().pitch =  GetComponent<AudioSource>().pitch + 0.2f;
                GetComponent<AudioSource>().Play();
                uneFois++;
            }
            // Setting uneFois to 11 stops both this burst and the note run, so the round-end
            // explosion happens once.
            if (Bmenu.Fin > 0 && uneFois < 11)
            {
                Sphere.GetComponent<Renderer>().material = DerMatBul[7];
                // Coul -1 skips the colour burst; prefabExplozBul[8] is always spawned.
                if (Tir.Coul != -1)
                {
                    Exploz = prefabExplozBul[Tir.Coul];
                    Instantiate(Exploz, this.transform.position, new Quaternion(0, 0, 0, 0));
                }
                Instantiate(prefabExplozBul[8], this.transform.position, new Quaternion(0, 0, 0, 0));
                GetComponent<AudioSource>().volume = 0.3f;
                GetComponent<AudioSource>().pitch = 5f;
                GetComponent<AudioSource>().Play();
                uneFois = 11;
            }
        }

        // changemant de Material lors des points05 - alarme 3DS
        if (Bmenu.TestSc >= 2)
        {
            // AlarmTps is an end time: the alarm flashes every 0.2 s until it passes.
            if (Bmenu.AlarmTps >= Time.fixedTime)
            {
                if (TpsAlarm < Time.fixedTime)
                    if (AlarmAllum == 0)
                    {
                        AlarmAllum = 1;
                        Alarm.GetComponent<Renderer>().enabled = true;
                        Halo.GetComponent<Renderer>().enabled = true;
                        Sphere.GetComponent<Renderer>().material = DerMatBul[3];
                        TpsAlarm = Time.fixedTime + 0.2f;
                    }
                    else
                    {
                        AlarmAllum = 0;
                        Alarm.GetComponent<Renderer>().enabled = false;
                        Halo.GetComponent<Renderer>().enabled = false;
                        Sphere.GetComponent<Renderer>().material = DerMatBul[7];
                        TpsAlarm = Time.fixedTime + 0.2f;
                    }
            }
            else
                // Arrêt de l'alarme, Eteind les lumières
                if (AlarmAllum == 1)
                {
                    Alarm.GetComponent<Renderer>().enabled = false;
                    Halo.GetComponent<Renderer>().enabled = false;
                    Sphere.GetComponent<Renderer>().material = DerMatBul[7];
                    AlarmAllum = 0;
                }
            if (Bmenu.Fin == 2 && Cam.OkCalibrage == 1) // Temps écoulé en mode 3DS
                this.GetComponent<Animation>().Play("ReceptFP01");
        }
		// EtapeFin counts four frames: the first starts the animation and sound, the second and fourth
		// spawn bursts. EtapeFin is also PlayNoteFin's volume flag.
		if (Bmenu.Fin == 3 || Bmenu.Fin == 4) // Jet de Confettis
			if (EtapeFin < 4  && Cam.OkCalibrage == 1)
	        {
				EtapeFin++;
				if (EtapeFin == 1)
				{
                    this.GetComponent<Animation>().Play("ReceptFP");
	                GetComponent<AudioSource>().volume = 0.3f;
	                GetComponent<AudioSource>().pitch = 1f;
	                GetComponent<AudioSource>().Play();
	            }
	            if (EtapeFin == 2 || EtapeFin == 4)
					Instantiate(prefabExplozBul[8], this.transform.position, new Quaternion(0, 0, 0, 0));
	        }
        // DelaiAlarm = 2 makes the replay animation play once and arms the reset at the top.
        if (Bmenu.RePlay >= 1 && Bmenu.RePlay<5)
	        if (DelaiAlarm != 2)
			{
	            DelaiAlarm = 2;
	            this.GetComponent<Animation>().Play("ReceptRePlay");
			}
    }
    public virtual void PlayNote() // permet de monter dans les notes de la gamme
    {
        GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch + 0.2f;
        GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.005f;
        // Past 4.1 rather than exactly 4.2: after pitch steps of 0.2 the sum may never equal 4.2.
        if (GetComponent<AudioSource>().pitch > 4.1f) GetComponent<AudioSource>().pitch = 2f;
        GetComponent<AudioSource>().Play();
    }
    public virtual void PlayNoteFin() // permet de soumettre un son à la fin
    {
        // Pitch rises 0.2 for four calls, then one call drops 0.2 and NumNote restarts at 1.
        if (NumNote <= 3)
        {
            NumNote = NumNote + 1;
            GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch + 0.2f;
        }
        else
        {
            GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch - 0.2f;
            NumNote = 1;
        }
        if (EtapeFin == 0)
            GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.015f;
        // Volume rises 0.015 per note until it reaches 0.7, then falls 0.02 per note with no floor
        // here.
        if (GetComponent<AudioSource>().volume >= 0.7f)
            EtapeFin = 1;
        if (EtapeFin == 1)
            GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.02f;

        GetComponent<AudioSource>().Play();
    }
}
