/*
 * Drives the runner. Each frame while gravity is on and an Animator exists, it moves forward at
 * speed, shifts the model sideways from the accelerometer, snaps yaw to 90-degree steps and reads
 * jump, crouch, turn and ability input. A turn takes effect while the player stays inside a
 * section's Center trigger, which asks SectionsGenerator for the next piece and is then switched
 * off. Pickups start boosts timed through Invoke, and each boost keeps its visual shell in a fixed
 * slot of boostShellToDelete so its End method, killboosts and Reset can destroy it. Failed stops
 * control by turning gravity off, and Reset restores the start pose and zeroes the run statistics.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {
	public static CharacterController instance = null;

	public float speed = 0;
	/// <summary>
	/// Pending turn: 0 none, 1 right, 2 left; OnTriggerStay also uses it as the index into a
	/// section's ways.
	/// </summary>
	int newDirection = 0;
	int curDirection = 0;
	bool grounded = true;
	public bool crouched = false;
	bool run_boost = false;
	bool magnete_boost = false;
	bool mistake = false;
	/// <summary>
	/// Size of the ability meter; ChangeCostume sets it per costume, and pickups cap bonusCount at
	/// it.
	/// </summary>
	public int bonusTarget = 100;
	Vector3 defaultPos;
	Quaternion defaultRot;
	public Transform model;
	public Transform model3D;
	public Animator anim;
	SphereCollider upCollider;
	BoxCollider downCollider;
	int lastDistanceToShow = 0;
	/// <summary>
	/// Lowest y seen on landing; starting at float.MaxValue means the first contact always sets it.
	/// </summary>
	float mingrounded = float.MaxValue;
	//Stats
	public float distance = 0;
	public int coinCount = 0;
	public int bonusCount=0;
	float lastTimeSpeedUpdate = 0;
	//Objects
	public Transform[] boostShells;
	/// <summary>
	/// Slots by effect: 0 run, 1 magnet, 2 mega coin, 3 slow, 4 the failure effect; Reset clears
	/// all five.
	/// </summary>
	Transform[] boostShellToDelete = new Transform[5];
	public Transform[] costumes;
	public GameObject shadow;


	/// <summary>
	/// Only the first instance claims the static reference. The start pose is captured before Start
	/// so Reset and ChangeCostume can return to it.
	/// </summary>
	void Awake()
	{
		if(instance==null)
		{
			instance = this;
		}
		defaultPos = transform.position;
		defaultRot = transform.rotation;
	}
	void Start()
	{

		// ChangeCostume uses model, so model must be assigned before that call.
		model = transform.GetChild(0);
		upCollider = GetComponent<SphereCollider>();
		downCollider = GetComponent<BoxCollider>();
		ChangeCostume();		
		shadow = GameObject.Find("Blob Shadow Projector");
		shadow.SetActive(false);
	}
	void Update() 
	{
		// Failed and Reset both clear useGravity, so movement and input stop until gravity is
		// switched back on.
		if(rigidbody.useGravity && anim != null)//Controll only during not immune/ desable after death
		{
			Run();//constant moving 
			Strafe();//forward, left and right 
			ForceAngle();//set ratation to 90*
		
			if(Input.GetButtonDown("Right"))
			{
				newDirection = 1;
			}
			else if(Input.GetButtonDown("Left"))
			{
				newDirection = 2;
			}
			// A turn request expires after 0.6 s through TurnMistake. While the request is
			// pending, the timer is not restarted, and once newDirection is back to 0 any pending
			// expiry is cancelled.
			if(newDirection != 0)
			{
				if(!IsInvoking("TurnMistake"))Invoke("TurnMistake",0.6f);
			}
			else if(IsInvoking("TurnMistake"))
			{
				CancelInvoke("TurnMistake");
			}
			if(mistake && !IsInvoking("RemoveMistake"))
			{
				Invoke("RemoveMistake",15f);
			}
			// GetButton rather than GetButtonDown, so holding the button retries Jump every frame;
			// Jump acts only when grounded.
			if(Input.GetButton("Fire")) 
			{
				anim.speed = 1f;
				Jump();
			}
			if(Input.GetButtonDown("Crouch"))
			{
				anim.speed = 1f;
				Crouch();
			}
			if(Input.GetButtonDown("Ability"))
			{
				anim.speed = 1f;
				UseAbility();
			}
			if(transform.position.y<0f)
			{
				Failed();
			}
			// Animation speed grows with run speed: at the starting 18 it is 2, and at 27 it is 3.
			if(!crouched && grounded)
				anim.speed = 2f*speed/18;
			anim.SetBool("Grounded",grounded);
			anim.SetBool("Crouched",crouched);		
			anim.SetFloat("Vertical speed",rigidbody.velocity.y);	
			
			// Each crouch lasts 0.6 s because ResetCrouch is scheduled once while crouched.
			if(crouched)//fikse crouch
			{
				if(!IsInvoking("ResetCrouch")){Invoke("ResetCrouch",0.6f);}
			}
		}
	}
	
	/// <summary>
	/// Rounds yaw to the nearest multiple of 90, so 93 becomes 90 and 136 becomes 180, keeping the
	/// heading on the grid that Turn's 90-degree steps use.
	/// </summary>
	void ForceAngle()
	{
		Vector3 rot = transform.rotation.eulerAngles;
		rot.y = Mathf.Round(rot.y / 90f) * 90f;		
		transform.rotation = Quaternion.Euler(rot);
	}

	/// <summary>
	/// The useGravity check lets this run once even when a wall and a fall trigger it together. The
	/// failure shell goes to slot 4 so Reset destroys it.
	/// </summary>
	void Failed()
	{
		if(!rigidbody.useGravity)return;
		rigidbody.useGravity = false;
		SoundController.SoundPlay("fail",false);		
		Transform sh = (Transform)Instantiate(boostShells[4],model.position,model.rotation);
		boostShellToDelete[4] = sh;
		instance.rigidbody.Sleep();
		model.gameObject.SetActive(false);		
		UIManager.instance.CloseWindow(GameScreen.instance.gameObject);	
		UIManager.instance.OpenWindow(UIManager.Window.LoseMenu);
		shadow.SetActive(false);
		
		Global.ShowInterstitial();
	}
	//reset position
	void ResetCrouch()
	{
		crouched = false;
		upCollider.center = new Vector3(0f, 0f, 0.85f);
	}
	void ResetGround()
	{
		grounded = true;
		if(transform.position.y<mingrounded)
		{
			mingrounded = transform.position.y;
		}
	}
	
	void Run()//constant moving 
	{
		transform.Translate(0, 0, speed*Time.deltaTime);		
		
		// Distance grows at 0.65 of speed, so at 18 it grows 11.7 per second.
		distance += 0.65f*speed*Time.deltaTime;       
        // Every 6 s, once the tutorial counter exceeds 5, speed rises by 0.5 while below 28,
        // reaching 28 from 18 after 20 steps. A run boost's extra 18 keeps speed above 28, which
        // pauses this ramp.
        if (lastTimeSpeedUpdate + 6f < Time.time && speed < 28f && Globals.instance.tutorial>5)
		{
        	speed += 0.5f;
            lastTimeSpeedUpdate = Time.time;
        }       
        //difficulty upping here
        if (distance > SectionsGenerator.instance.nextDiffChange)
            SectionsGenerator.instance.ChangeDifficulty();
        // Announces each 250-unit milestone; lastDistanceToShow advances one step per frame, so at
        // most one milestone is shown per frame.
        if (lastDistanceToShow + 250 <= distance)
		{
            lastDistanceToShow += 250;
            GameScreen.instance.ShowDistance(lastDistanceToShow);
        }
	}
	/// <summary>
	/// Rotates 90 degrees in local space for 1 (right) or 2 (left) and returns true; any other
	/// value, 0 included, leaves the heading unchanged and returns false.
	/// </summary>
	bool Turn() // Turn after chross the grount and setion detection like true\false y want y dont
	{	
		switch(newDirection)//fo turning 
		{
			case 1://Right
			transform.Rotate(0,90,0,Space.Self);//rotate basing on local space
			return  true;
			case 2://Left
			transform.Rotate(0,-90,0, Space.Self);
			return  true;
		}
        return false;
	}
	/// <summary>
	/// The target lateral offset is accelerometer x times 7, rounded to hundredths and clamped to
	/// ±2, so a reading of 0.5 gives 3.5, clamped to 2. The model eases toward it at 3 times delta
	/// time, and both colliders copy its x so hits follow the drawn model.
	/// </summary>
	void Strafe()
	{
		// Holds the Animator's object at the (0,-1,0) offset that ChangeCostume gives the costume.
		anim.transform.localPosition = new Vector3(0, -1, 0);
		Vector3 moveValue = model.transform.localPosition;//model transform
		moveValue.x = Mathf.Round(7*Input.acceleration.x*100)/100;
		if(Mathf.Abs(moveValue.x)>2f) moveValue.x = Mathf.Sign(moveValue.x)*2f;
		model.transform.localPosition = Vector3.Lerp(model.transform.localPosition,moveValue,3*Time.deltaTime);		
		moveValue = downCollider.center; //collider easyer then model
		moveValue.x = model.transform.localPosition.x;
		downCollider.center = moveValue;
		moveValue = upCollider.center;
		moveValue.x = model.transform.localPosition.x;
		upCollider.center = moveValue;
	}
	//Jump 
	void Jump()
	{
		// Grounded is cleared at once, so held input cannot jump again until OnCollisionEnter sets
		// it.
		if(grounded && !crouched)
		{
			SoundController.SoundPlay("jump",false);
			Vector3 p = transform.position;
			p.y+=0.2f;
			transform.position = p;
			rigidbody.AddForce(new Vector3(0,1650,0),ForceMode.Impulse); //  Used only for collider and ratation!!! model animated
			grounded = false;
		}
	}
	//Crouch
	void Crouch()
	{		
		// Only the sphere collider moves, down by 0.5; Update schedules ResetCrouch to undo it.
		if(!crouched && grounded)
		{			
			SoundController.SoundPlay("slide",false);
			upCollider.center = new Vector3(0f, -0.5f, 0.85f);			
			crouched = true;
		}
	}
	/// <summary>
	/// Runs every frame the player overlaps a trigger. A section's Center object is switched off
	/// after use, so each junction acts only once. Without a run boost it acts only when
	/// ways[newDirection] is open, so with no pending turn it checks ways[0].
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if(col.name == "Center")
		{
			if(!col.gameObject.activeSelf)return;
			if(run_boost)
			{
				// Under a run boost, the first open way among indices 0 to 2 is taken
				// automatically. For index 0, Turn returns false, so the heading stays and
				// newDirection is left at 0.
				for(int i=0;i<=2;i++)
				{
					if(col.transform.parent.GetComponent<Section>().ways[i].value)
					{
						SectionsGenerator.GenStack(i);						
						newDirection = i;
						Debug.Log("Turn");
						if(Turn())
						{
							newDirection = 0;
							// After a turn, the body snaps to the Center's x and z while keeping
							// its height, and the model's sideways offset is cleared.
							transform.position = new Vector3(col.transform.position.x,transform.position.y,col.transform.position.z);
							model.transform.localPosition = new Vector3(0,0,0);
						}						
						col.gameObject.SetActive(false);//deactivate and geterate                        
						break;
					}
				}

			}
			else
			{
				if(col.transform.parent.GetComponent<Section>().ways[newDirection].value)
				{
					SectionsGenerator.GenStack(newDirection);	
					if(Turn())
					{
						newDirection = 0;
						transform.position = new Vector3(col.transform.position.x,transform.position.y,col.transform.position.z);
						model.transform.localPosition = new Vector3(0,0,0);
					}						
					col.gameObject.SetActive(false);
				}
			}
		}
	}
    void OnTriggerEnter(Collider col)
    {
        // Walls are also ignored during the 3 s wind-down after a run boost, since only
        // EndRunBoostComplete clears run_boost.
        if (col.name == "Wall" && !run_boost)
            Failed();
        if (col.name == "Coin" && col.enabled)
        {
            // Disabling the collider first keeps a repeated trigger from counting the same coin
            // twice.
            col.enabled = false;
            col.GetComponent<Coin>().GetCoin();
        }
        if (col.tag == "Boost")
        {
            SoundController.SoundPlay("bonus",false);
            switch (col.GetComponent<Boost>().type)
            {
                case 1://Boost
                    StartRunBoost();
                    break;
                case 2://Magnet
                    StartMagneteBoost();
                    break;
                case 3://Mega coin 
                    // True here, so mega coin pickups also fill the ability meter.
                    MegaCoinBoost(true);
                    break;
                case 4://Slower
                    SlowBoost();
                    break;
            }
            Destroy(col.gameObject);
        }
    }
    void OnCollisionEnter(Collision col)
    {				
			// Any collision counts as ground, and OnCollisionExit clears it again.
			grounded = true;
			if (transform.position.y < mingrounded)mingrounded = transform.position.y;
			
    }
	void OnCollisionExit(Collision col)
    {		
            grounded = false;
    }
	/// <summary>
	/// Only records the request. The next Center trigger applies it, or TurnMistake drops it after
	/// 0.6 s.
	/// </summary>
	public static void SetTurn(bool right = true)
	{
		switch (right)
		{
            case true://Right(special swipe)
                instance.newDirection = 1;
				break;
            case false://Left(special swipe)
                instance.newDirection = 2;
                break;
		}
	}
    public void OnSideSwipe(bool right = true)
    {
        SetTurn(right);
    }
    public void OnVerticalSwipe(bool up = true)
    {
        // Swipes are ignored while airborne.
        if (!grounded) return;
        switch (up)
        {
            case true://Up(special swipe)
                Jump();
                break;
            case false://Down(special swipe)
                Crouch();
                break;
        }
    }

	//Boosts Start and Die
	void StartRunBoost()
	{
		// A repeat pickup during an active boost cancels the pending end and removes the earlier
		// 18 first, so speed carries only one +18 and the timer restarts. Otherwise, any shell
		// still fading in slot 0 is replaced.
		if(IsInvoking("EndRunBoost"))
		{
			CancelInvoke("EndRunBoost");
			speed -= 18f;
		}
		else
		{
			// A shell still fading from the last boost is removed before the new one replaces it.
			try{DestroyImmediate(boostShellToDelete[0].gameObject);}catch{}
			Transform sh = (Transform)Instantiate(boostShells[0],model.position,model.rotation);
			sh.parent = model;
			boostShellToDelete[0] = sh;
		}
		
			RemoveMistake();
			run_boost = true;
			speed += 18f;	
		float BoostTime = 0;
		// runBonusLevel 0 and 1 give 6 s, rising to 15 s at level 5; any other level leaves 0.
		switch(Globals.instance.runBonusLevel)
        {
			case 0:
            BoostTime = 6f;            
            break;
			case 1:
            BoostTime = 6f;
            break;
			case 2:
            BoostTime = 8f;
            break;
			case 3:
            BoostTime = 10f;
            break;
			case 4:
            BoostTime = 12f;
            break;
			case 5:
            BoostTime = 15f;
            break;
		}	
		Invoke("EndRunBoost",BoostTime);
	}
	
	void EndRunBoost()
	{
		try{
			boostShellToDelete[0].GetChild(0).particleSystem.startSpeed = 0.5f;
			boostShellToDelete[0].GetChild(0).particleSystem.startColor = new Color(1,0,0,0.4f);
			boostShellToDelete[0].GetChild(1).particleSystem.startSpeed = 0.5f;
			boostShellToDelete[0].GetChild(1).particleSystem.startColor = new Color(1,0,0,0.4f);
		}catch{}
		speed -= 18f;
		// run_boost stays true for 3 s more while the shell shows slowed red particles.
		Invoke("EndRunBoostComplete",3f);
	}
	void EndRunBoostComplete()
	{
		// If a new run boost began during the wind-down, EndRunBoost is pending again, so this
		// completion is skipped and run_boost stays on.
		if(IsInvoking("EndRunBoost"))return;
		run_boost = false;
		try{
			DestroyImmediate(boostShellToDelete[0].gameObject);
		}catch{}
		boostShellToDelete[0] = null;
		
	}
	void StartMagneteBoost()
	{
		// Renewal cancels the pending end and restarts the timer without adding a second shell.
		// Coin reads magnete_boost through GetBoost(2).
		if(IsInvoking("EndMagneteBoost"))
		{
			CancelInvoke("EndMagneteBoost");
		}
		else
		{
			Transform sh = (Transform)Instantiate(boostShells[1],model.position,model.rotation);
			sh.parent = model;
			boostShellToDelete[1] = sh;
		}	
		
			magnete_boost = true;
		float BoostTime = 0;
		switch(Globals.instance.magnetBonusLevel)
        {
            
			case 0:
            BoostTime = 10f;
            break;
			case 1:
            BoostTime = 10f;            
            break;
			case 2:
            BoostTime = 12f;
            break;
			case 3:
            BoostTime = 15f;
            break;
			case 4:
            BoostTime = 18f;
            break;
			case 5:
            BoostTime = 21f;
            break;
		}	
		
		
		Invoke("EndMagneteBoost",BoostTime);
	}
	void EndMagneteBoost()
	{
		magnete_boost = false;
		try{
			DestroyImmediate(boostShellToDelete[1].gameObject);	
		}catch{}
		boostShellToDelete[1] = null;
	}	
	/// <summary>
	/// Adds 50 to 200 coins by level. With countBonus the same amount fills the meter up to
	/// bonusTarget: 380 plus 100 against a target of 450 is capped at 450 and readies the ability.
	/// UseAbility passes false, so the ability cannot refill its own meter.
	/// </summary>
	void MegaCoinBoost(bool countBonus = false)
	{
		int bonus = 0;
		switch(Globals.instance.megaCoinBonusLevel)
        {
			case 0:
            bonus = 50;
            break;
			case 1:
            bonus = 50;
            break;
			case 2:
            bonus = 70;
            break;
			case 3:
            bonus = 100;
            break;
			case 4:
            bonus = 150;
            break;
			case 5:
            bonus = 200;
            break;
		}
		coinCount +=bonus;
		if(countBonus)
		{
			bonusCount+=bonus;
			if(bonusCount>=bonusTarget)
			{
				bonusCount=bonusTarget;
				GameScreen.instance.ReadyAbility();
			}
		}
			// Removes the previous shell before adding a new one that lives 1 s.
			EndMegaCoinBoost();
			Transform sh = (Transform)Instantiate(boostShells[2],model.position,model.rotation);
			sh.parent = model;
			boostShellToDelete[2] = sh;
		GameScreen.instance.UpdateBonusProgress();
		Invoke("EndMegaCoinBoost",1f);
	
	}
	void EndMegaCoinBoost()
	{
		try{
			DestroyImmediate(boostShellToDelete[2].gameObject);
		}catch{}
		boostShellToDelete[2] = null;
		
	}
	/// <summary>
	/// Lowers speed by 1 to 3 depending on level, never below 15: at 16 a slow of 2 gives 14, which
	/// is raised to 15.
	/// </summary>
	void SlowBoost()
	{
		float slow = 0;
		switch(Globals.instance.slowBonusLevel)
        {
			case 0:
            slow = 1f;
            break;
			case 1:
            slow = 1f;
            break;
			case 2:
            slow = 1.5f;
            break;
			case 3:
            slow = 2f;
            break;
			case 4:
            slow = 2.5f;
            break;
			case 5:
            slow = 3f;
            break;
		}
		speed-=slow;
		if(speed<15f)speed=15f;
		EndSlowBoost();
		Transform sh = (Transform)Instantiate(boostShells[3],model.position,model.rotation);
		sh.parent = model;
		boostShellToDelete[3] = sh;		
		Invoke("EndSlowBoost",1f);
	
	}
	void EndSlowBoost()
	{
		try{
			DestroyImmediate(boostShellToDelete[3].gameObject);	
		}catch{
		}
		boostShellToDelete[3] = null;
	}
	
	//booster icon&value for GameScreen
	public static bool GetBoost(int type)
	{
		switch(type)
		{
            case 1: return instance.run_boost;
            case 2: return instance.magnete_boost;
            default: return false;
		}
	}
	
	void TurnMistake()
	{
		// Under a run boost the turn request is kept.
		if(run_boost) return;
		
		newDirection = 0;
	}
	void RemoveMistake()
	{
		if(IsInvoking("RemoveMistake"))CancelInvoke("RemoveMistake");
		mistake = false;
	}
	void SetMistake()
	{
		if(IsInvoking("RemoveMistake"))CancelInvoke("RemoveMistake");
		mistake = true;
	}
	
	public static bool GetMistake()
	{
		return instance.mistake;
	}
	public void UseAbility()
	{
		// Acts only on a full meter and empties it. The costume picks the effect: 1 slow, 2 mega
		// coin, 3 magnet, 4 run boost.
		if(bonusTarget <=bonusCount)bonusCount=0;
		else return;
		switch(Globals.instance.currentCostume)
        {
			case 1:
            SlowBoost(); 
            break;
			case 2:
            MegaCoinBoost(); 
            break;
			case 3:
            StartMagneteBoost(); 
            break;
			case 4:
            StartRunBoost(); 
            break;
		}		
      GameScreen.instance.ResetAbility();
	}

	/// <summary>
	/// The End methods run first, then their pending timers are cancelled, including the
	/// EndRunBoostComplete that EndRunBoost schedules. EndRunBoost also lowers speed by 18, which
	/// Reset overwrites afterwards. Children of the given transform whose names contain Boost are
	/// then destroyed.
	/// </summary>
	void killboosts(Transform model)
	{
		
		try{EndMagneteBoost();}catch(System.Exception e){print ("Ending Magnet Boost Failed");}
		try{EndRunBoost();}catch(System.Exception e){print ("Ending Run Boost Failed");}
		try{EndMegaCoinBoost();}catch(System.Exception e){print ("Ending Mega Coint Boost Failed");}
		try{EndSlowBoost();}catch(System.Exception e){print ("Ending Slow Boost Failed");}
		// Timers still pending are dropped so they cannot act on the next run.
		CancelInvoke("EndRunBoost");
		CancelInvoke("EndRunBoostComplete");
		CancelInvoke("EndMagneteBoost");
		CancelInvoke("EndMegaCoinBoost");
		CancelInvoke("EndSlowBoost");
		
		System.Collections.Generic.List<GameObject> deleteGameObjects = new System.Collections.Generic.List<GameObject>();
		
		for(int i = 0; i < model.childCount; i++)	
		{
			if(model.GetChild(i).gameObject.name.Contains("Boost"))
			{				
				deleteGameObjects.Add(model.GetChild(i).gameObject);
			}
		}
		
		foreach(GameObject toDelete in deleteGameObjects)
		{
			try{
				Destroy(toDelete);
			}catch(System.Exception e){print ("Destroy failed");}
		}
		
	}
	//Restart all 
	public void Reset()
	{
		newDirection = 0;
		curDirection = 0;
		grounded = true;
		if(transform.position.y<mingrounded)mingrounded = transform.position.y;
		crouched = false;
		run_boost = false;
		magnete_boost = false;
		mistake = false;
		
		lastTimeSpeedUpdate = Time.time;
		lastDistanceToShow=0;
			
		killboosts(model);
	
		
		// Set after killboosts, so the 18 subtracted there does not carry over.
		speed = 18f;
		distance = 0f;
		coinCount = 0;	
		bonusCount=0;
		model.gameObject.SetActive(true);
		
		if(anim != null)	//player
		{		
			anim.SetBool("Grounded",grounded);
			anim.SetBool("Crouched",crouched);	
			anim.SetFloat("Vertical speed",rigidbody.velocity.y);
		}
		for(int i=0;i<=4;i++)
		{
			try{
				DestroyImmediate(boostShellToDelete[i].gameObject);
			}catch(System.Exception e){print ( i+" fails");}
			boostShellToDelete[i] = null;
		}
		rigidbody.useGravity = false;
		transform.position = defaultPos;
		transform.rotation = defaultRot;
	}
	
	/// <summary>
	/// Destroys the model's current first child, then instantiates costume currentCostume minus 1
	/// (costume 1 uses costumes[0]) under the model at scale 0.6. bonusTarget becomes 300, 350, 450
	/// or 450 for costumes 1 to 4 and is otherwise unchanged. The new Animator is stored in anim
	/// and left disabled.
	/// </summary>
	public void ChangeCostume()
	{
		DestroyImmediate(model.GetChild(0).gameObject);
		transform.position = defaultPos;
		transform.rotation = defaultRot;
		switch(Globals.instance.currentCostume)
        {
			case 1:
            bonusTarget = 300;
            break;
			case 2:
            bonusTarget = 350;
            break;
			case 3:
            bonusTarget = 450;
            break;
			case 4:
            bonusTarget = 450;
            break;
		     
		}		
		Transform model3D = (Transform)Instantiate(costumes[Globals.instance.currentCostume-1]);
		model3D.parent = model;
		model3D.localScale = new Vector3(0.6f,0.6f,0.6f);
		model3D.localPosition = new Vector3(0,-1,0);
		anim = model3D.GetComponent<Animator>();
		anim.enabled = false;
	}
	
}
