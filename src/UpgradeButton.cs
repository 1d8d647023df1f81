/*
 * One store row for an upgrade. Type 1 to 5 selects the icon and which level field in Globals it
 * reads and raises. DisplayLevel ticks one toggle per level. It also looks up the description and
 * price at [type, level], and shows MAX and disables the button at level 5. UpgradeLevel reads the
 * price back from the label, deducts it from numOfCoins if affordable, raises the level and
 * redraws the row.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour
{
	public UILabel price;
	public UILabel description;
	public UISprite icon;
	public UIToggle[] levels;
	public int type;
	
	[HideInInspector]
	public int value;

	void Start ()
	{
		switch(type)
		{
			case 1:
				icon.spriteName = "run";
				break;
			case 2:
				icon.spriteName = "magnet";
				break;
			case 3:
				icon.spriteName = "coins_mult";
				break;
			case 4:
				icon.spriteName = "mega_coin";
				break;
			case 5:
				icon.spriteName = "slow";
				break;
		}
		// Toggles are cleared here once, because DisplayLevel only ever switches them on.
		ResetLevels();
		DisplayLevel();
	}
	
	public void ResetLevels()
	{
		for(int i = 0; i<5; i++)
			levels[i].value  = false;	
	}
	
	public void DisplayLevel()
	{
		value = 0;
		switch(type)
		{
			case 1:
				value = Globals.instance.runBonusLevel;
				break;
			case 2:
				value = Globals.instance.magnetBonusLevel;
				break;
			case 3:
				value = Globals.instance.multiCoinBonusLevel;
				break;
			case 4:
				value = Globals.instance.megaCoinBonusLevel;
				break;
			case 5:
				value = Globals.instance.slowBonusLevel;
				break;
		}
		for(int i = 0; i<value; i++)
			levels[i].value  = true;	
		
		// Both tables are indexed by type and current level, so they need entries for types up to
		// 5 and levels 0 to 5.
		description.text =  Globals.instance.upgradesDescriptions[type,value];
		price.text = Globals.instance.upgradesPrices[type,value].ToString();
		if(value == 5)
		{
			price.text = "MAX";
			price.transform.GetChild(0).gameObject.SetActive(false);
			GetComponent<UIButton>().enabled = false;
		}
	}
	
	public void UpgradeLevel()
	{
		// For example, a price of 500 with 700 coins leaves 200, and the level goes from 2 to 3;
		// with 400 coins nothing changes.
		if (Globals.instance.numOfCoins >= int.Parse(price.text))
			Globals.instance.numOfCoins -= int.Parse(price.text);
		else
			return;
		
		switch(type)
		{
			case 1:
				Globals.instance.runBonusLevel++;
				break;
			case 2:
				Globals.instance.magnetBonusLevel++;
				break;
			case 3:
				Globals.instance.multiCoinBonusLevel++;
				break;
			case 4:
				Globals.instance.megaCoinBonusLevel++;
				break;
			case 5:
				Globals.instance.slowBonusLevel++;
				break;
		}
		DisplayLevel();
	}
}
