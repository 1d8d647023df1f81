/*
 * Each frame, an Escape press triggers the first button found among four named ones, checked in a
 * fixed order, or quits if none exists. Separately, an interstitial is loaded once each time
 * whole-second game time is a multiple of timeForAd.
 */
using UnityEngine;

public class AdsnStuffs : MonoBehaviour {

	private bool requested;
	public int timeForAd = 60;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject obj = null;
		
		

		if(Input.GetKeyDown(KeyCode.Escape)){

			if((obj=GameObject.Find("Back button"))){

				print("Back button found");
				UIButton btn = obj.GetComponent<UIButton>();
				var list = btn.onClick;

				// SendMessageUpwards calls the method named by only the first onClick entry, on
				// this object and its ancestors.
				obj.SendMessageUpwards(list[0].methodName);

			}
			else if((obj=GameObject.Find("Pause button"))){

				print ("Pause button found");
				UIButton btn = obj.GetComponent<UIButton>();
				var list = btn.onClick;

				obj.SendMessageUpwards(list[0].methodName);

			}
			else if((obj=GameObject.Find("Resume button"))){

				print ("Resuming button found");
				UIButton btn = obj.GetComponent<UIButton>();
				var list = btn.onClick;

				obj.SendMessageUpwards(list[0].methodName);

			}
			
			else if((obj=GameObject.Find("Main button"))){

				print("Main Menu button found");
				UIButton btn = obj.GetComponent<UIButton>();
				var list = btn.onClick;

				obj.SendMessageUpwards(list[0].methodName);

			}
			else{

				print("Quitting");
				Application.Quit();

			}
		}

		// With timeForAd 60, this matches throughout seconds 0, 60, 120; requested limits each to
		// one load.
		if((int)Time.time%timeForAd == 0){
			if(!requested){
				Global.LoadInterstitial(0);
				requested = true;
			}
		}else{
			// Clearing the flag rearms loading for the next multiple.
			requested = false;
		}
	}
}
