/*
 * Sets a coin's value when it appears and hands it to the character when collected. In Start,
 * distance thresholds tied to multiCoinBonusLevel decide whether the coin may become worth 2 or 3.
 * While the magnet boost is on, Update pulls it toward the player's model. GetCoin, called by
 * CharacterController on trigger entry, adds the value, fills the ability meter and spawns a
 * flying UI icon, then destroys the coin.
 */
using UnityEngine;


public class Coin : MonoBehaviour {
	
	static float rotSpeed = 100;
	Transform model;
	public int coinValue=1;
	
	void Start () {
		model = transform;
		
		// Level 0 or any unlisted level keeps both thresholds at 90000.
		int value2Distance=90000;
		int value3Distance=90000;
		switch(Globals.instance.multiCoinBonusLevel)
        {
			case 1:
            value2Distance=2000;
            break;
			case 2:
            value2Distance=1500;
            break;
			case 3:
            value2Distance=1500;
			value3Distance=2000;
            break;
			case 4:
            value2Distance=1500;
			value3Distance=1500;
            break;
			case 5:
            value2Distance=1000;
			value3Distance=1500;
            break;
		}	
		
		// Random.Range(0,4) yields 0 to 3, a 1 in 4 chance per check; the second check can
		// override the first, making the coin worth 3.
		if(CharacterController.instance.distance>value2Distance && Random.Range(0,4) == 0)
		{
			model.GetChild(0).renderer.material = Globals.instance.coins[1];
			coinValue=2;
		}
		if(CharacterController.instance.distance>value3Distance && Random.Range(0,4) == 0)
		{
			model.GetChild(0).renderer.material = Globals.instance.coins[2];
			coinValue=3;
		}
	}
	
	void Update () {
		if(CharacterController.GetBoost(2))
		{
			Vector3 distance = transform.position - CharacterController.instance.model.transform.position;
			// Within 3 units, the coin moves toward the model at twice the run speed.
			if(distance.magnitude<3f)
			{
				transform.position = Vector3.MoveTowards(transform.position,CharacterController.instance.model.transform.position,Time.deltaTime*2*CharacterController.instance.speed);
			}
		}
		model.Rotate(0,rotSpeed*Time.deltaTime,0);
	}
	//touch
	public void GetCoin()
	{
		
		CharacterController.instance.coinCount+=coinValue;
		// The meter gains 1 per coin, whatever the coin's value.
		CharacterController.instance.bonusCount++;
		if( CharacterController.instance.bonusCount >= CharacterController.instance.bonusTarget)
        {
            CharacterController.instance.bonusCount=CharacterController.instance.bonusTarget;
			GameScreen.instance.ReadyAbility();
        }
		SoundController.SoundPlay("coin",false);
		Transform effect = (Transform)Instantiate(GameScreen.instance.coinPrefab);
		effect.GetComponent<UISprite>().spriteName = "coin"+coinValue.ToString();
		effect.parent = GameScreen.instance.transform;
		effect.transform.localPosition = Vector3.zero;
		Vector3 toPosition = GameScreen.instance.bonusProgress.transform.parent.localPosition;
		toPosition.y +=Random.Range(-40f,0);
		effect.GetComponent<MoveToPosition>().positionTo = toPosition;
		effect.transform.localScale = Vector3.one;
		GameScreen.instance.UpdateBonusProgress();
		Destroy(gameObject);
	}
}
