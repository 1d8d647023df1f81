/*
 * Options screen whose back button closes it and reopens the main screen.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
	void Start ()
	{
	}
	
	public void BackButtonClick()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}
}
