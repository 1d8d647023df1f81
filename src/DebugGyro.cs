using UnityEngine;

/// <summary>
/// Debug overlay printing device tilt on X and Y in two 100 px boxes at the top left.
/// </summary>
public class DebugGyro : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		GUI.TextArea(new Rect(0,0,100,100), "X "+Input.acceleration.x.ToString());
		GUI.TextArea(new Rect(0,100,100,100), "Y "+Input.acceleration.y.ToString());
	}
}
