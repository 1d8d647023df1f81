/*
 * Each frame once Reset has set its target (the character's first child), moves this object onto
 * the target, never below y of -1, and eases its rotation toward the target's.
 */
using UnityEngine;

public class CameraFollowing : MonoBehaviour
{
	public static CameraFollowing instance;
	public  float rotSpeed=1f;
	Transform followTo;


	void Start()
	{
		instance = this;
	}
	void Update()
	{
		if(followTo == null) return;

		FollowPosition();
		FollowRotation();
	}

	void FollowPosition()
	{
		Vector3 p = followTo.position;
		if(p.y<-1f)p.y=-1f;
		transform.position = p;
	}
	
	void FollowRotation()
	{
		Vector3 r = followTo.transform.rotation.eulerAngles;
	
		if(CharacterController.instance.crouched)
		{
		}
	
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(r),rotSpeed*Time.deltaTime);
	}

	public void Reset()
	{
		followTo = CharacterController.instance.transform.GetChild(0);
	}
}
