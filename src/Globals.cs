/*
 * Holds the game's shared settings, statistics, upgrade levels and shop tables in one scene
 * component that other scripts reach through the static instance. Awake fills the description and
 * price tables, then reads saved values from PlayerPrefs as space-separated strings. Save writes
 * the same fields back under the same keys and in the same token order, so the two methods must
 * change together. Changes made to the public fields after Awake persist only once Save runs.
 */
using UnityEngine;


public class Globals : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it stays null until this component has woken; scripts that read it
	/// earlier get nothing.
	/// </summary>
	public static Globals instance;
	
	public Material [] coins;
	
	//settings
	public bool snd;
	
	//stats
	public int currentCostume = 1;
	public int numOfCoins;
	public int tutorial;	
	public int bestCoins;
	public int totalCoins;
	public int bestDistance;
	public int totalDistance;
	public int totalRuns;
	
	
	// UPGRADES DESCRIPTIONS
	public string [,] upgradesDescriptions = new string[20,6];
		

	// COSTUMES DESCRIPTIONS
	public string [] costumesDescriptions = new string[6];	
	
	
	//upgrades levels
	public int runBonusLevel;
	public int magnetBonusLevel;
	public int megaCoinBonusLevel;
	public int slowBonusLevel;
	public int multiCoinBonusLevel;

	
	/// <summary>
	/// Same [row, level] layout as the descriptions. Every filled row uses the same ladder, from
	/// 100 at level 0 up to 10000 at level 5.
	/// </summary>
	public int [,] upgradesPrices = new int[20,6];

	/// <summary>
	/// Loaded from and saved to the costumePrices key. Save writes only slots 1 to 4, so slots 0
	/// and 5 keep their default 0.
	/// </summary>
	public int [] costumePrices = new int[6];
	/// <summary>
	/// Fixed shop values for costumes 1 to 4, set in Awake and never written to PlayerPrefs.
	/// </summary>
	public int [] costumePricesValue = new int[6];
	
	void Awake(){
		instance = this;
		//descriptions and prices
		//there are 6 levels of every upgrade including "not buyed"

		
		
		//ABILITIES DESCRIPTIONS		
		upgradesDescriptions[1,0] = "Unlock the Sprint pickup";
		upgradesDescriptions[1,1] = "Sprint on pickup\nLasts for 8 seconds";
		upgradesDescriptions[1,2] = "Sprint on pickup\nLasts for 10 seconds";
		upgradesDescriptions[1,3] = "Sprint on pickup\nLasts for 12 seconds";
		upgradesDescriptions[1,4] = "Sprint on pickup\nLasts for 15 seconds";
		upgradesDescriptions[1,5] = "Sprint on pickup\nLasts for 15 seconds";

		upgradesDescriptions[2,0] = "Unlock the Magnet pickup";
		upgradesDescriptions[2,1] = "Magnet on pickup\nLasts for 12 seconds";
		upgradesDescriptions[2,2] = "Magnet on pickup\nLasts for 15 seconds";
		upgradesDescriptions[2,3] = "Magnet on pickup\nLasts for 18 seconds";
		upgradesDescriptions[2,4] = "Magnet on pickup\nLasts for 21 seconds";
		upgradesDescriptions[2,5] = "Magnet on pickup\nLasts for 21 seconds";

		upgradesDescriptions[3,0] = "Adds double value coins after 2000m";
		upgradesDescriptions[3,1] = "Double value coins after 1500m";
		upgradesDescriptions[3,2] = "Triple value coins after 2000m";
		upgradesDescriptions[3,3] = "Triple value coins after 1500m";
		upgradesDescriptions[3,4] = "Double value coins after 1000m";
		upgradesDescriptions[3,5] = "Double value coins after 1000m";
		
		upgradesDescriptions[4,0] = "Unlock the Mega coin pickup";
		upgradesDescriptions[4,1] = "Mega coin on pickup\nAdds 70 coins";
		upgradesDescriptions[4,2] = "Mega coin on pickup\nAdds 100 coins";
		upgradesDescriptions[4,3] = "Mega coin on pickup\nAdds 150 coins";
		upgradesDescriptions[4,4] = "Mega coin on pickup\nAdds 200 coins";
		upgradesDescriptions[4,5] = "Mega coin on pickup\nAdds 200 coins";
		
		upgradesDescriptions[5,0] = "Unlock the Slow pickup";
		upgradesDescriptions[5,1] = "Slow on pickup\nLittle spead decrease";
		upgradesDescriptions[5,2] = "Slow on pickup\nGood speed decrease";
		upgradesDescriptions[5,3] = "Slow on pickup\nMore speed decrease";
		upgradesDescriptions[5,4] = "Slow on pickup\nGreat speed decrease";
		upgradesDescriptions[5,5] = "Slow on pickup\nGreat speed decrease";
			
		upgradesPrices[1,0] = 100;
		upgradesPrices[1,1] = 500;
		upgradesPrices[1,2] = 1500;
		upgradesPrices[1,3] = 3000;
		upgradesPrices[1,4] = 6000;
		upgradesPrices[1,5] = 10000;
		
		upgradesPrices[2,0] = 100;
		upgradesPrices[2,1] = 500;
		upgradesPrices[2,2] = 1500;
		upgradesPrices[2,3] = 3000;
		upgradesPrices[2,4] = 6000;
		upgradesPrices[2,5] = 10000;
		
		upgradesPrices[3,0] = 100;
		upgradesPrices[3,1] = 500;
		upgradesPrices[3,2] = 1500;
		upgradesPrices[3,3] = 3000;
		upgradesPrices[3,4] = 6000;
		upgradesPrices[3,5] = 10000;
		
		upgradesPrices[4,0] = 100;
		upgradesPrices[4,1] = 500;
		upgradesPrices[4,2] = 1500;
		upgradesPrices[4,3] = 3000;
		upgradesPrices[4,4] = 6000;
		upgradesPrices[4,5] = 10000;
		
		upgradesPrices[5,0] = 100;
		upgradesPrices[5,1] = 500;
		upgradesPrices[5,2] = 1500;
		upgradesPrices[5,3] = 3000;
		upgradesPrices[5,4] = 6000;
		upgradesPrices[5,5] = 10000;

		
		//COSTUMES DESCRIPTIONS
		costumesDescriptions[1] = "Costume 1\nSlow ability";
		costumesDescriptions[2] = "Costume 2\nMega coin ability";
		costumesDescriptions[3] = "Costume 3\nMagnet ability";
		costumesDescriptions[4] = "Costume 4\nSprint ability";
		
		//COSTUMES PRICES
		costumePricesValue[1] = 0;
		costumePricesValue[2] = 1000;
		costumePricesValue[3] = 2000;
		costumePricesValue[4] = 3000;

		
		//preference controll//	
		//buyed costumes
		string[] tokens = PlayerPrefs.GetString("costumePrices","0 1 1 1").Split(' ');
		for( int i = 1; i <= tokens.Length; i++)
		{
			costumePrices[i] = int.Parse( tokens[i-1] );
		}
		
		
		//upgrades levels//	
		
		tokens = PlayerPrefs.GetString("upgradesLevels","0 0 0 0 0").Split(' ');
		runBonusLevel = int.Parse( tokens[0] );
		magnetBonusLevel = int.Parse( tokens[1] );
		megaCoinBonusLevel = int.Parse( tokens[2] );
		slowBonusLevel = int.Parse( tokens[3] );
		multiCoinBonusLevel = int.Parse( tokens[4] );

		
		//statistic
		tokens = PlayerPrefs.GetString("statistics","0 1 0 0 0 0 0").Split(' ');
		numOfCoins = int.Parse( tokens[0] );
		currentCostume = int.Parse( tokens[1] );
		bestCoins = int.Parse( tokens[2] );
		totalCoins = int.Parse( tokens[3] );
		bestDistance = int.Parse( tokens[4] );
		totalDistance = int.Parse( tokens[5] );
		totalRuns = int.Parse( tokens[6] );
		

		// Tutorial is read as a plain int defaulting to 0. Sound below defaults to on, because the
		// stored int defaults to 1 and only 1 maps to true.
		tutorial = PlayerPrefs.GetInt("tutorial",0);
		//end
		
		//snd
		if(PlayerPrefs.GetInt("snd",1)==1) snd=true;
		else snd=false;
	}
	
	
	/// <summary>
	/// Serialises the fields into the keys Awake reads, so values written here come back on the
	/// next Awake.
	/// </summary>
	public  void Save(){
		//buyed costumes
		string saved = string.Empty;
		saved = costumePrices[1].ToString();		
		// Writes slots 1 to 4, the same four slots that the default string in Awake fills.
		for(int i = 2; i <= 4; i++)
		{			
			saved += " "+ costumePrices[i].ToString();
		}		
		PlayerPrefs.SetString("costumePrices",saved);
		
		
		//upgrades levels		
		saved = string.Empty;
		saved = runBonusLevel.ToString();		
		saved += " "+ magnetBonusLevel.ToString();		
		saved += " "+ megaCoinBonusLevel.ToString();	
		saved += " "+ slowBonusLevel.ToString();	
		saved += " "+ multiCoinBonusLevel.ToString();			
				

		PlayerPrefs.SetString("upgradesLevels",saved);		
		//end
		
		
		
		//statistic
		saved = string.Empty;
		// The order must match the token indices parsed in Awake: coins, costume, best coins,
		// total coins, best distance, total distance, runs.
		saved = numOfCoins.ToString();		
		saved += " "+ currentCostume.ToString();
		saved += " "+ bestCoins.ToString();
		saved += " "+ totalCoins.ToString();
		saved += " "+ bestDistance.ToString();
		saved += " "+ totalDistance.ToString();
		saved += " "+ totalRuns.ToString();
		
		PlayerPrefs.SetString("statistics",saved);
		
		PlayerPrefs.SetInt("tutorial",tutorial);
		//end
		
		//snd
		if(snd) PlayerPrefs.SetInt("snd",1);
		else PlayerPrefs.SetInt("snd",0);		
			}
}
