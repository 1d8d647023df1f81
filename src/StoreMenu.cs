/*
 * Store window that switches between the items and costumes panels and shows the coin balance. The
 * balance is refreshed every frame, so spending made by an UpgradeButton shows at once. Leaving
 * the store saves Globals so that purchases persist.
 */
using UnityEngine;

public class StoreMenu : MonoBehaviour
{
	public Transform ItemScreen;
	public Transform CostumeScreen;
	
	public UIToggle itemsToggle;
	public UIToggle costumesToggle;
	
	public UILabel coins;

	void Start ()
	{
		coins.text = Globals.instance.numOfCoins.ToString();
	}
	
	void Update ()
	{
		// The label is refreshed every frame because UpgradeButton changes numOfCoins directly
		// without notifying this window.
		coins.text = Globals.instance.numOfCoins.ToString();
	}
	
	public void BackButtonClick()
	{
		// Saving happens before the window is destroyed, so upgrades and spent coins are written
		// to storage.
		Globals.instance.Save();
		CharacterController.instance.anim.StopPlayback();
		CharacterController.instance.anim.enabled = false;
		CharacterController.instance.shadow.SetActive(false);
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}
	
	public void ItemsToggleChanged()
	{
		// Only itemsToggle is read; when it is off the costumes panel is shown.
		if (itemsToggle.value)
		{
			ItemScreen.gameObject.SetActive(true);
			CostumeScreen.gameObject.SetActive(false);
		}
		else
		{
			ItemScreen.gameObject.SetActive(false);
			CostumeScreen.gameObject.SetActive(true);
		}
	}
	
	protected bool shownBefore = false; 
	public void OnGUI()
	{
		Rect banner = new Rect(Global.myInstance.adBorderThickness/2f, Global.myInstance.adBorderThickness/2f, Screen.width-Global.myInstance.adBorderThickness, (Screen.width-Global.myInstance.adBorderThickness)*0.266666666f);
		shownBefore = Global.drawInHouseAd(banner, shownBefore);
	}
}
