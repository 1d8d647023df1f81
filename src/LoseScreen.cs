/*
 * Shown when a run ends. Start adds the run's distance and coins to the lifetime stats in Globals.
 * It updates the best distance and best coins and shows a record sprite for each one that was
 * beaten, then saves. Coins go into two totals: totalCoins, the lifetime stat that StatsMenu
 * shows, and numOfCoins, the balance that the store spends. The buttons send the player to the
 * main screen, a new run or the store. OnGUI draws a banner ad each frame.
 */
using UnityEngine;

public class LoseScreen : MonoBehaviour
{
	public UILabel distance;
	public UILabel coins;
	public UISprite distance_record;
	public UISprite coins_record;

	void Start ()
	{
		Globals.instance.totalRuns++;
	
		distance.text = Mathf.RoundToInt(CharacterController.instance.distance).ToString();
		Globals.instance.totalDistance += Mathf.RoundToInt(CharacterController.instance.distance);
		
		coins.text = "Coins: "+CharacterController.instance.coinCount.ToString();
		Globals.instance.totalCoins += CharacterController.instance.coinCount;
		Globals.instance.numOfCoins += CharacterController.instance.coinCount;
		
		// The test compares the raw float distance, but the stored best is rounded, so a beaten
		// record is saved as a whole number.
		if (CharacterController.instance.distance > Globals.instance.bestDistance)
		{
			Globals.instance.bestDistance = Mathf.RoundToInt (CharacterController.instance.distance);
			distance_record.enabled = true;
		}
		
		
		if (CharacterController.instance.coinCount > Globals.instance.bestCoins)
		{
			Globals.instance.bestCoins = CharacterController.instance.coinCount;
			coins_record.enabled = true;
		}
		
		
		
		Globals.instance.Save();
	}
	
	
	protected bool shownBefore = false;
	
	void Update ()
	{
	}
	
	public void MenuButtonClick()
	{
		CharacterController.instance.anim.StopPlayback();
		CharacterController.instance.anim.enabled = false;
		CharacterController.instance.shadow.SetActive(false);
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}
	
	public void StartButtonClicked()
	{
		// The level is reset before the GameScreen window opens, so the new run starts from a
		// fresh layout.
		SectionsGenerator.instance.ResetGame();
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.GameScreen);
	}
	
	public void StoreButtonCliched()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.Store);
	}
	
	public void OnGUI()
	{
		// The banner is inset by half the border on each side and is 0.2667 of its width tall;
		// with an 800 px screen and a 20 px border it sits at (10,10) and measures 780×208.
		Rect banner = new Rect(Global.myInstance.adBorderThickness/2f, Global.myInstance.adBorderThickness/2f, Screen.width-Global.myInstance.adBorderThickness, (Screen.width-Global.myInstance.adBorderThickness)*0.266666666f);
		// The flag is returned and stored back, so the next frame passes on whatever drawInHouseAd
		// reported.
		shownBefore = Global.drawInHouseAd(banner, shownBefore);
	}
}
