/*
 * Pause popup. Start disables touch input and sets timeScale to 0. OnDestroy restores both, so
 * input and time resume on every path that closes this popup. Continue reactivates the HUD that
 * GameScreen.PauseGame hid.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour
{
	void Start ()
	{
		MobileControl.instance.enabled = false;
		Time.timeScale = 0;
	}
	
	public void ContinueButtonClick()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.ShowWindow();
	}
	
	public void MenuButtonClick()
	{
		CharacterController.instance.anim.StopPlayback();
		CharacterController.instance.anim.enabled = false;
		CharacterController.instance.shadow.SetActive(false);
		// The HUD is only hidden while paused, so it has to be destroyed explicitly before
		// returning to the menu.
		UIManager.instance.CloseWindow(GameScreen.instance.gameObject);
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}
	
	public void OnDestroy()
	{
		MobileControl.instance.enabled = true;
		Time.timeScale = 1;
	}

	protected bool shownBefore = false; 
	public void OnGUI()
	{
		Rect banner = new Rect(Global.myInstance.adBorderThickness/2f, Global.myInstance.adBorderThickness/2f, Screen.width-Global.myInstance.adBorderThickness, (Screen.width-Global.myInstance.adBorderThickness)*0.266666666f);
		shownBefore = Global.drawInHouseAd(banner, shownBefore);
	}
}
