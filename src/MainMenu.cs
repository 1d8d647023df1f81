/*
 * Sets up the idle menu scene and sends the player to the other screens. Awake loads the sound
 * toggle from the saved setting before Start runs. Start resets the game, plays ambient music,
 * freezes the character's rigidbody and places the camera at a fixed pose. GameScreen.Start undoes
 * that freeze when a run begins. Each button closes this window and opens its target through
 * UIManager. The sound toggle writes to Globals and also switches sound and music on
 * SoundController.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public static MainMenu instance;
	
	public UIToggle soundToggle;
	
	void Awake()
	{
		// Awake comes before Start, so the toggle shows the stored value before any change handler
		// reads it.
		soundToggle.value = Globals.instance.snd;
	}

	void Start ()
	{
		instance = this;
		SectionsGenerator.instance.ResetGame();
		SoundController.MusicPlay("Ambient", true);
		CharacterController.instance.rigidbody.useGravity = false;
		CharacterController.instance.rigidbody.Sleep();
		
		CameraFollowing.instance.enabled = false;
		// Following is turned off before the camera is placed at this fixed pose; otherwise
		// CameraFollowing would move it away again.
		CameraFollowing.instance.transform.position = new Vector3(1f,1f,2f);
		CameraFollowing.instance.transform.eulerAngles = new Vector3(350f,200f,0f);
	}
	
	void Update ()
	{
	}
	
	public void StartButtonClicked()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.GameScreen);
	}
	
	public void StoreButtonCliched()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.Store);
	}
	
	public void OptionsButtonCliched()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.Options);
	}
	
	public void StatsButtonCliched()
	{
		UIManager.instance.CloseWindow(gameObject);
		UIManager.instance.OpenWindow(UIManager.Window.Stats);
	}
	
	/// <summary>
	/// Sound and music share one setting, and SoundController is only updated once it exists; the
	/// child label switches between "Sound ON" and "Sound OFF" on two lines.
	/// </summary>
	public void SoundToggleChanged()
	{
		Globals.instance.snd = soundToggle.value;
		if (SoundController.instance != null)
		{
			SoundController.SoundSwitch = Globals.instance.snd;
			SoundController.MusicSwitch = Globals.instance.snd;
		}
		if (soundToggle.value)
			soundToggle.transform.GetChild(0).GetComponent<UILabel>().text = "Sound\nON";
		else
			soundToggle.transform.GetChild(0).GetComponent<UILabel>().text = "Sound\nOFF";
	}
	
	protected bool shownBefore = false;
	
	public void OnGUI()
	{
		Rect banner = new Rect(Global.myInstance.adBorderThickness/2f, Global.myInstance.adBorderThickness/2f, Screen.width-Global.myInstance.adBorderThickness, (Screen.width-Global.myInstance.adBorderThickness)*0.266666666f);
		shownBefore = Global.drawInHouseAd(banner, shownBefore);
	}
}
