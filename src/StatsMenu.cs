/*
 * Fills the stats labels from the lifetime totals and bests that LoseScreen stores in Globals. The
 * back button stops the character's animation, hides its shadow and returns to the main screen.
 */
using UnityEngine;

public class StatsMenu : MonoBehaviour
{
	public UILabel runs;
	public UILabel best_dist;
	public UILabel total_dist;
	public UILabel best_coins;
	public UILabel total_coins;

	void Start ()
	{
		// The labels are set once in Start; they do not change while the window is open.
		runs.text = "Runs: "+Globals.instance.totalRuns.ToString();
		best_dist.text = "Best distance: "+Globals.instance.bestDistance;
		total_dist.text = "Total distance: "+Globals.instance.totalDistance;
		best_coins.text = "Best coins: "+Globals.instance.bestCoins;
		total_coins.text = "Total coins: "+Globals.instance.totalCoins;
	}
	
	public void BackButtonClick()
	{
		CharacterController.instance.anim.StopPlayback();
		CharacterController.instance.anim.enabled = false;
		CharacterController.instance.shadow.SetActive(false);
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.MainScreen);
	}
	
	protected bool shownBefore = false; 
	public void OnGUI()
	{
		Rect banner = new Rect(Global.myInstance.adBorderThickness/2f, Global.myInstance.adBorderThickness/2f, Screen.width-Global.myInstance.adBorderThickness, (Screen.width-Global.myInstance.adBorderThickness)*0.266666666f);
		shownBefore = Global.drawInHouseAd(banner, shownBefore);
	}
}
