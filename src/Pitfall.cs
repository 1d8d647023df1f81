/*
 * Keeps the box collider enabled only while character boost 1 is active, rechecked every frame.
 */
using UnityEngine;

public class Pitfall : MonoBehaviour {

    BoxCollider col;
	
	void Start () {
		col = GetComponent<BoxCollider>();
	}
	
	void Update () {
		
		
		if(CharacterController.GetBoost(1) == true ) col.enabled = true;
		else col.enabled=false;
		
	}
	
}
