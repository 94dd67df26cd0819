/*
 * At start, turns the object to face away from the world origin.
 */
using UnityEngine;


[System.Serializable]
public class UITargetCam : MonoBehaviour
{
	public void Start()
	{
		transform.rotation =Quaternion.LookRotation(transform.position - new Vector3(0, 0, 0));
	}
}
