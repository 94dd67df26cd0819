/*
 * While Bmenu.TabPc is 2, mouse motion scaled by the sensitivities accumulates into yaw and pitch
 * once Cam.OkCalibrage is 1, and is applied as local rotation every physics step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MouseGyros : MonoBehaviour
{
	public float sensitivityX;
	public float sensitivityY;
	float rotationY;
	float rotationX;
	public MouseGyros()
	{
	sensitivityX=(float)0.05;
	sensitivityY=(float)0.05;
	}
	public virtual void  FixedUpdate()
	{
	if(Bmenu.TabPc==2)
		{
		if(Cam.OkCalibrage==1)
			{
			rotationX+=Input.GetAxis("Mouse X")*sensitivityX;
			rotationY+=Input.GetAxis("Mouse Y")*sensitivityY;
			}
		transform.localEulerAngles=new Vector3(-rotationY,rotationX,0);
		}
	}
}
