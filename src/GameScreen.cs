/*
 * Drives the in-run HUD. It shows bonus progress, coin count, the costume's ability icon, distance
 * pop-ups and tutorials. Start undoes what MainMenu.Start did to the character and camera, so a
 * run can begin, and then saves Globals. CharacterController calls UpdateBonusProgress,
 * ReadyAbility and ResetAbility through the static instance. That instance is assigned in Start,
 * so it is only set once this screen has had its first frame.
 */
using UnityEngine;

public class GameScreen : MonoBehaviour
{
	public static GameScreen instance;
	public UIProgressBar bonusProgress;
	public UILabel coinCount;
	public Transform coinPrefab;
	public UISprite abilitySprite;
	public Transform effect;
	public UILabel distance;
	public Transform[] tutorials;
	
	Transform curTutorial;
		
	void Start ()
	{
		CharacterController.instance.anim.enabled = true;
		CharacterController.instance.shadow.SetActive(true);
		instance = this;
		SoundController.SoundPlay("start", false);
		// Costumes 1 to 4 pick the ability icon; any other value keeps the sprite already set on
		// the prefab.
		switch (Globals.instance.currentCostume)
		{
			case 1:
				abilitySprite.spriteName = "slow";
				break;
			case 2:
				abilitySprite.spriteName = "mega_coin";
				break;
			case 3:
				abilitySprite.spriteName = "magnet";
				break;
			case 4:
				abilitySprite.spriteName = "run";
				break;
		}
		// Gravity on, body woken and camera following re-enabled reverse MainMenu.Start, which
		// froze the character and parked the camera for the menu.
		CharacterController.instance.rigidbody.useGravity = true;
		CharacterController.instance.rigidbody.WakeUp();
		
		CameraFollowing.instance.enabled = true;
		
		if (Globals.instance.tutorial < 5)
			ShowTutorial(0);
		
		UpdateBonusProgress();
		
		Globals.instance.Save();
	}
	
	public void UpdateBonusProgress()
	{
		// The count is cast to float so the fill is a fraction, e.g. 3/10 gives 0.3; integer
		// division would give 0 until the target is reached.
		bonusProgress.value = (float)CharacterController.instance.bonusCount/CharacterController.instance.bonusTarget;
		coinCount.text = CharacterController.instance.coinCount.ToString();
	}
	
	/// <summary>
	/// Full alpha marks the ability as ready, so the effect is spawned once per charge;
	/// ResetAbility drops alpha to 0.5, which arms it again.
	/// </summary>
	public void ReadyAbility()
	{
		if(abilitySprite.color.a==1)
			return;
		abilitySprite.color = Color.white;
		Transform t = (Instantiate(effect) as Transform);
		t.parent = abilitySprite.transform;
		t.localScale = Vector3.one;
		t.localPosition = Vector3.zero;
	}
	
	public void ResetAbility()
	{
		abilitySprite.color = new Color(1f,1f,1,0.5f);
		UpdateBonusProgress();
	}
	
	/// <summary>
	/// The HUD is hidden, not destroyed, so its state survives; the pause popup later calls
	/// UIManager.ShowWindow to reactivate it.
	/// </summary>
	public void PauseGame()
	{
		UIManager.instance.HideWindow(transform);
		UIManager.instance.OpenPopUp(UIManager.Window.PauseMenu);
	}
	
	/// <summary>
	/// Restarts the parent's tween each call, so ShowDistance(500) shows "500m" sliding from 60
	/// units above down to rest.
	/// </summary>
	public void ShowDistance(int dist)
	{
		distance.text = dist.ToString()+"m";
		TweenPosition tween = distance.transform.parent.GetComponent<TweenPosition>();
		tween.to = new Vector3(0f,0f,0f);
		tween.from = new Vector3(0f,60f,0f);
		tween.ResetToBeginning();
		tween.enabled = true;
	}
	
	/// <summary>
	/// The spawned tutorial is removed by DeleteTutorial four seconds later.
	/// </summary>
	public void ShowTutorial(int i)
	{
		curTutorial = (Instantiate(tutorials[i]) as Transform);
		
		Invoke("DeleteTutorial",4f);
	}
	
	public void DeleteTutorial()
	{
		Destroy(curTutorial.gameObject);
	}
	
	/// <summary>
	/// A pending Invoke does not run once this object is gone, so a tutorial still on screen is
	/// removed here instead.
	/// </summary>
	public void OnDestroy()
	{
		if(curTutorial!=null)
			Destroy(curTutorial.gameObject);
	}
}
