using UnityEngine;

/// <summary>
/// Store items tab; all methods are empty.
/// </summary>
public class ItemsMenu : MonoBehaviour
{	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	public void UpgradeItem()
	{
		
	}
}
