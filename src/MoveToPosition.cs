/*
 * Flies a sprite to positionTo and destroys it on arrival. Each frame it moves at curSpeed units
 * per second while rotating, fading and scaling toward scaleTo. For example, with a distance of 2
 * and a curSpeed of 4 it lives for 0.5 seconds.
 */
using UnityEngine;

public class MoveToPosition : MonoBehaviour
{
	public float alphaSpeed;
	public Vector3 positionFrom;
	public Vector3 positionTo;
	public Vector3 scaleTo;
	public float scaleSpeed;
	public float curSpeed;
	public Vector3 rotation;

	void Start ()
	{
	}
	
	void Update ()
	{
		if(transform.localPosition!=positionTo)
		{
			// MoveTowards lands exactly on the target, so the != test eventually fails and the
			// object is destroyed; scale may not have reached scaleTo by then.
			Vector3 pos = Vector3.MoveTowards(transform.localPosition,positionTo,curSpeed*Time.deltaTime);
			transform.localPosition = pos;
			transform.Rotate(rotation*Time.deltaTime);
			GetComponent<UISprite>().alpha+=alphaSpeed*Time.deltaTime;
			
			pos = Vector3.MoveTowards(transform.localScale,scaleTo,scaleSpeed*Time.deltaTime);
			transform.localScale = pos;
		}
		else
			Destroy(gameObject);
	}
}
