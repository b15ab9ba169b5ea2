/*
 * Runs one level of a zombie fight using the shared level state in Constants. Start resets the
 * kill and spawn counters and player health, and sets how many zombies the level needs. Start also
 * places the player for normal stages and shows the timer only in stage 2. Update spawns zombies
 * until the kill count reaches that target, and in stage 2 counts down a kill timer that ends the
 * game at zero. When the target is met, Update pauses the game, adds score and advances level or
 * stage in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class ZombieCreator : MonoBehaviour
{
	
	
	public float CD =1f;
	public GameObject[] createThis;
	public GameObject showLevelUp;
	public float rndNr;
public GameObject[] zombiesPositionArrayLevel1;
public GameObject[] zombiesPositionArrayLevel2;
public GameObject[] zombiesPositionArrayLevel3;
public GameObject[] zombiesPositionArrayLevel4;
public GameObject[] zombiesPositionArrayLevel5;
public int totalZombiesToCreate;
public float timeToKillZombie=10;
public GameObject GameOverPanel;
public GameObject playerObject;
public bool createdZombie;
public GameObject timeSprite;
public GameObject timeLabel;
public GameObject[] playerPositionObjects;
public GameObject cameraFollow;
public GameObject Admob;

	// Use this for initialization
	public void Start ()
	{
Constants.zombieCreatedTillNow =0;
Constants.ZombieKilledTillNow =0;
Constants.PlayerHealth =100;
showLevelUp.SetActive(false);
	// In stage 3 the count depends only on levels 1 to 3, and the player is not repositioned.
	if(Constants.StageNo == 3)
		{	//for final boss .. The boss will always fall on same positions only
			if(Constants.LevelNo==1)
			totalZombiesToCreate = 1;
			else if(Constants.LevelNo==2)
			totalZombiesToCreate =3;
			else if(Constants.LevelNo ==3)
			totalZombiesToCreate =5;

		}
		else{	
		if(Constants.LevelNo==1)
				totalZombiesToCreate =1;
			else if(Constants.LevelNo==2)
				totalZombiesToCreate =3;
			else if(Constants.LevelNo ==3)
				totalZombiesToCreate =5;
			else if(Constants.LevelNo ==4)
				totalZombiesToCreate =7;
			else if(Constants.LevelNo ==5)
				totalZombiesToCreate =15;
		
			// The spawn points hold five entries per stage, so stage 2 level 3 reads index (2-1)*5
			// + (3-1) = 7.
			playerObject.transform.position = playerPositionObjects[((Constants.StageNo-1)*5 +(Constants.LevelNo-1))].transform.position;
			cameraFollow.transform.position = playerObject.transform.position;
		}
		timeToKillZombie=10;
createdZombie = false;
if(Constants.StageNo ==2)
		{	//show Time sprites
			timeSprite.SetActive(true);
			timeLabel.SetActive(true);
		}
		else{
			timeSprite.SetActive(false);
			timeLabel.SetActive(false);
		}

		// This replaces any Admob object set in the Inspector.
		Admob = GameObject.Find("AdmobMIRETRAObject");
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// While timeScale is 0, nothing runs, so the finish branch runs once per pause.
		if(Time.timeScale !=0) //game not paused
		if(Constants.ZombieKilledTillNow <totalZombiesToCreate) //death fight has not finished
		{
			if(Constants.StageNo==3)
			{	//for final boss .. The boss will always fall on same positions only
				// The flag makes stage 3 spawn every zombie at once, all at the first level-1
				// point.
				if(!createdZombie)
				{	createdZombie = true;
					for(int i=0; i<totalZombiesToCreate; i++)
					{
						// Random.value can be 0 or 1, so Ceil gives 0 to Length. Subtracting 1
						// from positive results keeps the index in range. With 3 prefabs, 0.5
						// gives Ceil(1.5) = 2, which becomes index 1.
						rndNr = Mathf.Ceil(Random.value * createThis.Length);
						if(rndNr > 0) rndNr -=1;
					Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel1[0].transform.position, transform.rotation );
					Constants.zombieCreatedTillNow ++;
					}
				}

			}
			else{
			//check till now total zombie Created is less than the total zombies allowed to create
			if(Constants.zombieCreatedTillNow ==Constants.ZombieKilledTillNow)
			{	
				Constants.zombieCreatedTillNow ++;
		 	 rndNr = Mathf.Ceil(Random.value * createThis.Length);
			if(rndNr > 0) rndNr -=1;
			// After the increment, the nth zombie uses position n-1 in the current level's array.
			if(Constants.LevelNo==1)ShowZombieCameraJS.zombie=(GameObject)Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel1[Constants.zombieCreatedTillNow-1].transform.position, transform.rotation );
				else if(Constants.LevelNo==2)ShowZombieCameraJS.zombie=(GameObject)Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel2[Constants.zombieCreatedTillNow-1].transform.position, transform.rotation );
				else if(Constants.LevelNo==3)ShowZombieCameraJS.zombie=(GameObject)Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel3[Constants.zombieCreatedTillNow-1].transform.position, transform.rotation );
				else if(Constants.LevelNo==4)ShowZombieCameraJS.zombie=(GameObject)Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel4[Constants.zombieCreatedTillNow-1].transform.position, transform.rotation );
				else if(Constants.LevelNo==5)ShowZombieCameraJS.zombie=(GameObject)Instantiate(createThis[(int)rndNr], zombiesPositionArrayLevel5[Constants.zombieCreatedTillNow-1].transform.position, transform.rotation );

				if(Constants.StageNo ==2)
				{   //set Time For Each level
					// The timer restarts for each spawned zombie, with less time on later levels.
					if(Constants.LevelNo==1)timeToKillZombie=30.0f;
					else if(Constants.LevelNo==2)timeToKillZombie=25.0f;
					else if(Constants.LevelNo==3)timeToKillZombie=20.0f;
					else if(Constants.LevelNo==4)timeToKillZombie=15.0f;
					else if(Constants.LevelNo==5)timeToKillZombie=10.0f;
				}
				ShowZombieCameraJS.zombieCreated = true;
				}

				if(Constants.StageNo ==2)
				{
					// The timer is frozen while the camera focuses on a zombie.
					if(!Constants.cameraFollowStatus)//do not run only when focusing on zombie
					{
					timeToKillZombie -=Time.deltaTime;
					PlayerPrefs.SetFloat("timeToKillZombie", timeToKillZombie);
						if(timeToKillZombie <0)
						{
							// Running out of time pauses the game and shows the game-over panel.
							Time.timeScale =0;
							
							Admob.SendMessage("showBanner",SendMessageOptions.DontRequireReceiver);
							
							PlayerPrefs.SetInt("HeyZap",1);
							GameOverPanel.SetActive(true);
						}
					}
				}

				else PlayerPrefs.SetFloat("timeToKillZombie",0);
			}

		}
		else // death f8ight has finished
		{
				
			Admob.SendMessage("showBanner",SendMessageOptions.DontRequireReceiver);

			PlayerPrefs.SetInt("HeyZap",1);
		Time.timeScale =0;
// The score adds 20 per zombie in the level, so level 3 with 5 zombies adds 100.
PlayerPrefs.SetInt("PlayerScore", PlayerPrefs.GetInt("PlayerScore") + (totalZombiesToCreate *20));

// Finishing level 5 moves to the next stage at level 1. Stage 3 level 3 logs and keeps its level
// number.
if(Constants.LevelNo==5){
		Constants.StageNo ++;
		PlayerPrefs.SetInt("StageNo" ,Constants.StageNo );		
		Constants.LevelNo =1;
		}
else if(Constants.StageNo ==3&& Constants.LevelNo==3)
	{
	Debug.Log("FinalGameConditionHere");
	}
else Constants.LevelNo ++;
			//reset the counter
			Constants.zombieCreatedTillNow =0;
Constants.ZombieKilledTillNow =0;

PlayerPrefs.SetInt("LevelNo" ,Constants.LevelNo);
	// The saved stage and level are written to disk before the level-up screen appears.
	PlayerPrefs.Save();
			//show level up
				showLevelUp.SetActive(true);
			
			
		}
	}
}
