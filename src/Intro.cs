/*
 * Sets the skybox on start: MatSky[ScenCoul - 1] in TestSc 0 past level 0, MatSky[Niv] in TestSc
 * 2, and a random one of the first seven in TestSc 3.
 */
using System;
using UnityEngine;

[Serializable]
public class Intro : MonoBehaviour
{
    public Material[] MatSky;

    public virtual void Start()
    {
        if (Bmenu.Niv > 0 && Bmenu.TestSc == 0) RenderSettings.skybox      = MatSky[Bmenu.ScenCoul - 1];
        if (Bmenu.TestSc == 2) RenderSettings.skybox = MatSky[Bmenu.Niv];
        if (Bmenu.TestSc == 3) RenderSettings.skybox = MatSky[UnityEngine.Random.Range(0, 7)];
    }

    public virtual void Main()
    {
    }
}
