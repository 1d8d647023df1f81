/*
 * Turns single-finger touches into game input. A tap that begins within 0.6 seconds of the last
 * recorded tap triggers the character's ability, and the first large enough drag of a touch is
 * broadcast as a side or vertical swipe. All input is ignored while the character's rigidbody has
 * gravity off.
 */
using UnityEngine;

public class MobileControl : MonoBehaviour {
	
	
	Vector3 curDist;
	Vector3 prevDist;
	float touchDelta;
	Vector3 curPos;
	Vector3 prevPos;
	Vector3 deltaPos;
	
	public float minSensivity = 10;
	bool moved;
	float lastTimeTouch = 0;
	public float accelerationMin = .2f;
	
	public static MobileControl instance;
		
	void Start(){
		instance = this;
	}
	
	
	void Update () {
		
		if(!CharacterController.instance.rigidbody.useGravity ) return;
		
		if (Input.touchCount == 1 ){
			if(Input.GetTouch(0).phase == TouchPhase.Began  ) {
				if(lastTimeTouch+0.6f > Time.time)
				{
					CharacterController.instance.UseAbility();
				
				}
				else lastTimeTouch = Time.time;
			}
		}
		
		//move char  
		if (Input.touchCount == 1 ){
			if(Input.GetTouch(0).phase == TouchPhase.Moved  && !moved) {
				curPos = Input.GetTouch(0).position;
				prevPos = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition);
				// This is previous minus current, so the sign is reversed. A drag from x 100 to
				// 130 gives -30, which passes the default sensitivity of 10 and sends
				// OnSideSwipe(true).
				deltaPos = prevPos - curPos;
					
				if(Mathf.Abs(deltaPos.x) > Mathf.Abs (deltaPos.y)){	
					
					if(Mathf.Abs(deltaPos.x) > minSensivity){
						if(deltaPos.x > 0) gameObject.BroadcastMessage("OnSideSwipe",false);
						else gameObject.BroadcastMessage("OnSideSwipe",true);					
						moved = true;
					}			
				}
				
				
				else {	
					
					if(Mathf.Abs(deltaPos.y) > minSensivity){						
						if(deltaPos.y > 0) gameObject.BroadcastMessage("OnVerticalSwipe",false);
						else gameObject.BroadcastMessage("OnVerticalSwipe",true);					
						moved = true;
					}			
				}
			}
		}
		
		
		// Another swipe can fire only after all fingers lift, so one drag gives at most one swipe.
		if (Input.touchCount == 0 )
			moved= false;
		
	}
	
}
