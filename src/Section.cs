/*
 * Caches an optional Center child collider and offers DelayedKill, which destroys the section ten
 * seconds after it is called.
 */
using UnityEngine;

public class Section : MonoBehaviour {
	
	Collider center;
	
	public SidesClass[] ways = new SidesClass[3];

	
	void Start () {
		
		if(transform.FindChild("Center") != null) center = transform.FindChild("Center").collider;
	
	}
	
	
	
	public void  DelayedKill(){
		Invoke("Kill",10);
	}
	
	
	void  Kill(){				
		Destroy(gameObject);		
	}
}




/// <summary>
/// Serializable so that Name and value pairs can be edited in the inspector inside the ways array.
/// </summary>
[System.Serializable]
public class SidesClass{
	
	public string Name;
	public bool value;
	
}
