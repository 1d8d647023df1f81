using UnityEngine;

/// <summary>
/// Pickup on the track: 1 sprint, 2 magnet, 3 mega coin, 4 slow. A pickup whose upgrade is still
/// at level 0 is not unlocked and removes itself.
/// </summary>
public class Boost : MonoBehaviour {
	public int type;

	void Start()
	{
		int level = 0;
		switch(type)
		{
			case 1:
			level = Globals.instance.runBonusLevel;
			break;
			case 2:
			level = Globals.instance.magnetBonusLevel;
			break;
			case 3:
			level = Globals.instance.megaCoinBonusLevel;
			break;
			case 4:
			level = Globals.instance.slowBonusLevel;
			break;
		}
		if(level == 0) Destroy(gameObject);
	}
}
