using UnityEngine;

/// <summary>
/// Moves the shadow down with the target when it drops below its start height, never above it.
/// </summary>
public class ShadowFollow : MonoBehaviour {
	public CharacterController what;
	protected float y0;
	protected float whaty0;
	
	void Start () {
		y0 = transform.position.y;
		if (!what) {return;}
		whaty0 = what.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (!what) {return;}
		
		if (what.transform.position.y < whaty0 || transform.position.y < y0) 
		{
			var v3TPos = transform.position;
			
			// Keeps the shadow's offset, e.g. target 1.0 to 0.4 moves the shadow down 0.6; back at
			// or above its start height the shadow returns to its own.
			v3TPos.y = y0 + Mathf.Min(what.transform.position.y - whaty0, 0f);
			
			transform.position = v3TPos;
		}
	}
}
