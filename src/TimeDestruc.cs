/*
 * Destroys its GameObject timeOut seconds after Awake, first detaching children when
 * detachChildren is set so they remain.
 */
using UnityEngine;

public class TimeDestruc : MonoBehaviour 
{
	
	public float timeOut = 1f;
	public bool detachChildren = false;
	
	public virtual void Awake ()
	{
		Invoke("DestroyNow", timeOut);
	}
	
	public virtual void DestroyNow ()
	{
		if(detachChildren) {
            transform.DetachChildren();
		}
		Destroy(gameObject);
	}

}
