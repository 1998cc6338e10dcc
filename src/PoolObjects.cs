/*
 * Owns the pooled gameplay objects and decides where diamonds, the heart and obstacles appear on a
 * 45-cell grid. Start builds the grid and instantiates the prefabs. ActiveDiamond and ActiveHeart
 * take a cell from GenerateIndexPos, which also queues an obstacle at set scores; Update shows
 * that obstacle once the ball leaves the play square. Lose and StartPlay bracket each round. A
 * held heart lets the next round keep score, obstacle order and ball speed, and a qualifying score
 * may offer a second chance before game over.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolObjects : MonoBehaviour 
{
	public float volume;

	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject obstacle3;
	public GameObject obstacle4;

	public GameObject ball;
	public GameObject box;
	public GameObject heart_play;
	public GameObject explosion_heart;

	public List<GameObject> diamonds;
	public List<GameObject> explosions;
	public List<GameObject> points1;
	
	/// <summary>
	/// Must not exceed the 45 cells built in Start, because GenerateIndexPos returns values below
	/// it that index diamondPositionsList.
	/// </summary>
	public int numberOfDiamondsToCreate = 45;
	/// <summary>
	/// Each entry is [x, y]; the list index is the cell number that GenerateIndexPos returns.
	/// </summary>
	List<List<float>> diamondPositionsList;
	List<List<float>> heartPositionsList;
	/// <summary>
	/// Cells not yet used in the current cycle, refilled from 0 up to numberOfDiamondsToCreate only
	/// when empty.
	/// </summary>
	List<int> indexPosList;

	List<int> indexObstaclesList;
	/// <summary>
	/// A rotation of indexObstaclesList. Entry k is the obstacle queued at the k-th score threshold
	/// (10, 30, 60, 90).
	/// </summary>
	List<int> indexObstaclesListShuffled;

	public static PoolObjects poolObjects;
	/// <summary>
	/// Set by GenerateIndexPos at a threshold. Cleared by Update once obstacleNumber is shown, or
	/// by Lose and StartPlay.
	/// </summary>
	public bool tryActivateObstacle;
	public int obstacleNumber;

	public List<int> indexDiamonds;
	/// <summary>
	/// Pooled diamond slots (0–3) free to activate; ActiveDiamond takes from the front.
	/// </summary>
	public List<int> indexDiamonds_available;

	/// <summary>
	/// True while the player holds a collected heart. Lose leaves it set, and StartPlay clears it
	/// after resuming.
	/// </summary>
	public bool isHeartAvailable;
	public bool startCounDownHeartShow;
	public float heartFixedTimeToShow;
	/// <summary>
	/// Time.time value after which Update spawns the heart while the countdown runs.
	/// </summary>
	public float timeToShowHeart;

	public float velocityBallToResume;

	public GameObject HeartBig;
	public GameObject SecondChanceDialog;

	/// <summary>
	/// 0 while a second-chance offer is still possible, 1 after one has been shown.
	/// </summary>
	public int secondTime;

	public PoolObjects()
	{
		diamondPositionsList =  new List<List<float>>();
		heartPositionsList = new List<List<float>>();

		indexPosList = new List<int>();
		// Obstacle position indices, of obstacle1 to obstacle4 in turn.
		indexObstaclesList = new List<int>();
		indexObstaclesList.Add(Constants.Obstacles.two);
		indexObstaclesList.Add(Constants.Obstacles.five);
		indexObstaclesList.Add(Constants.Obstacles.twentyOne);
		indexObstaclesList.Add(Constants.Obstacles.twentyEight);


		indexObstaclesListShuffled = new List<int>();

		indexDiamonds = new List<int>();
		indexDiamonds.Add(Constants.DiamondsIndex.one);
		indexDiamonds.Add(Constants.DiamondsIndex.two);
		indexDiamonds.Add(Constants.DiamondsIndex.three);
		indexDiamonds.Add(Constants.DiamondsIndex.four);


		indexDiamonds_available = new List<int>();
	}

	//Fill the diamondsIndexAvailable List
	private void RegenerateListIndexDiamondsAvailable()
	{
		// Refills only when empty, so calling it mid-round leaves the current slots alone.
		if(indexDiamonds_available.Count == 0)
		{
			AddOrRemoveAvailableDiamondsIndex(false, 0);
			AddOrRemoveAvailableDiamondsIndex(false, 1);
			AddOrRemoveAvailableDiamondsIndex(false, 2);
			AddOrRemoveAvailableDiamondsIndex(false, 3);
		}
	}

	void Awake()
	{
		poolObjects = this;

		tryActivateObstacle = false;

		RegenerateListIndexDiamondsAvailable();

		// Seconds from StartPlay, or from an uncollected heart vanishing, until the next heart
		// spawns.
		heartFixedTimeToShow = 10f;
	}

	void Start()
	{
		ShuffledObsraclesSequence ();

		// Replaced with a new list here, so any explosions assigned in the Inspector are dropped
		// before InstantiateObjects fills it.
		explosions = new List<GameObject>();

		// Call order fixes the cell numbers: y=0 gets cells 0–6 (x = 0, 32, 64, 96, -32, -64,
		// -96), y=32 gets 7–13, y=-32 gets 14–20, y=64 gets 21–27, y=-64 gets 28–34, y=96 gets
		// 35–39 and y=-96 gets 40–44. The last two rows stop at x=±64, so the four corners are
		// never used.
		CreateRowOfSevenColums (0, 96);

		CreateRowOfSevenColums (32, 96);
		CreateRowOfSevenColums (-32, 96);

		CreateRowOfSevenColums (64, 96);
		CreateRowOfSevenColums (-64, 96);

		CreateRowOfSevenColums (96, 64);
		CreateRowOfSevenColums (-96, 64);

		InstantiateObjects();
	}

	void InstantiateObjects()
	{
		ball = Instantiate(Resources.Load("Prefabs/prefab_ball")) as GameObject;
		box = Instantiate(Resources.Load("Prefabs/prefab_box")) as GameObject;
		heart_play = Instantiate(Resources.Load("Prefabs/prefab_heart")) as GameObject;
		explosion_heart = Instantiate(Resources.Load("Prefabs/prefab_explosion_heart")) as GameObject;
		
		heart_play.SetActive(false);
		ball.SetActive(false);
		box.SetActive(false);

		// diamonds and points1 are only appended to, so they must be empty here for diamonds[i]
		// and points1[i] to reach the new instances.
		for(int i = 0; i < 4; i++)
		{
			diamonds.Add(Instantiate(Resources.Load("Prefabs/prefab_diamond")) as GameObject);
			explosions.Add(Instantiate(Resources.Load("Prefabs/prefab_explosion")) as GameObject);
			points1.Add(Instantiate(Resources.Load("Prefabs/prefab_point1")) as GameObject);
			
			// Gives each diamond its pool slot i, the same numbers kept in
			// indexDiamonds_available.
			diamonds[i].GetComponent<Diamond>().SetPos(i);
			
			diamonds[i].SetActive(false);
			explosions[i].SetActive(false);
			points1[i].SetActive(false);
		}
	}
	
	void Update () 
	{
		//ACTIVE OBSTACLE AFTER A BALL EXITED FROM SCREEN.
		if (poolObjects.tryActivateObstacle)
		{
			// ±100 lies just outside the outermost cells at ±96, so the queued obstacle appears
			// only after the ball is off the grid.
			if (Ball.ball.transform.position.y > 100f ||
			    Ball.ball.transform.position.y < -100f ||
			    Ball.ball.transform.position.x > 100f ||
			    Ball.ball.transform.position.x < -100f)
			{
				print ("OBSTACLE " + obstacleNumber);

				ActiveObstacle(obstacleNumber);

				tryActivateObstacle = false;
			}
		}

		// No countdown runs while a heart is held, so a second heart cannot spawn.
		if(startCounDownHeartShow && !isHeartAvailable)
		{
			CountDownHeartTimer();
		}
	}

	void CountDownHeartTimer()
	{
		if(timeToShowHeart < Time.time)
		{
			ActiveHeart();
		}
	}

	//SHUFFLED THE OBSTACLE SEQUENCE
	void ShuffledObsraclesSequence()
	{
		indexObstaclesListShuffled.Clear();

		// The int overload of Random.Range excludes 4, so r is 0–3 and picks one of four rotations
		// rather than a full shuffle. For example, r = 2 gives the order of entries 2, 3, 0, 1.
		int r = Random.Range(0, 4);

		if(r == 0)
		{
			indexObstaclesListShuffled.Add(indexObstaclesList[0]);
			indexObstaclesListShuffled.Add(indexObstaclesList[1]);
			indexObstaclesListShuffled.Add(indexObstaclesList[2]);
			indexObstaclesListShuffled.Add(indexObstaclesList[3]);
		}
		else if(r == 1)
		{
			indexObstaclesListShuffled.Add(indexObstaclesList[1]);
			indexObstaclesListShuffled.Add(indexObstaclesList[2]);
			indexObstaclesListShuffled.Add(indexObstaclesList[3]);
			indexObstaclesListShuffled.Add(indexObstaclesList[0]);
		}
		else if(r == 2)
		{
			indexObstaclesListShuffled.Add(indexObstaclesList[2]);
			indexObstaclesListShuffled.Add(indexObstaclesList[3]);
			indexObstaclesListShuffled.Add(indexObstaclesList[0]);
			indexObstaclesListShuffled.Add(indexObstaclesList[1]);
		}
		else
		{
			indexObstaclesListShuffled.Add(indexObstaclesList[3]);
			indexObstaclesListShuffled.Add(indexObstaclesList[0]);
			indexObstaclesListShuffled.Add(indexObstaclesList[1]);
			indexObstaclesListShuffled.Add(indexObstaclesList[2]);
		}
	}

	//ACTIVE AN OBSTACLE
	void ActiveObstacle(int indexPos)
	{
		// An index that matches no obstacle does nothing, and an obstacle that is already active
		// is left as it is.
		if(indexPos == Constants.Obstacles.two)
		{
			if(!obstacle1.activeSelf)
			{
				obstacle1.SetActive(true);
			}
		}
		else if (indexPos == Constants.Obstacles.five)
		{
			if(!obstacle2.activeSelf)
			{
				obstacle2.SetActive(true);
			}
		}
		else if (indexPos == Constants.Obstacles.twentyOne)
		{
			if(!obstacle3.activeSelf)
			{
				obstacle3.SetActive(true);
			}
		}
		else if (indexPos == Constants.Obstacles.twentyEight)
		{
			if(!obstacle4.activeSelf)
			{
				obstacle4.SetActive(true);
			}
		}
	}

	void DeactiveAllObstacle()
	{
		if(obstacle1.activeSelf)
		{
			obstacle1.SetActive(false);
		}
		
		if(obstacle2.activeSelf)
		{
			obstacle2.SetActive(false);
		}
		
		if(obstacle3.activeSelf)
		{
			obstacle3.SetActive(false);
		}
		
		if(obstacle4.activeSelf)
		{
			obstacle4.SetActive(false);
		}
	}

	/*-----------------------------------------------------------------
	 *A RANDOM NUMBER FOR THE NEXT PLACE OF DIAMONDS  
	 * ----------------------------------------------------------------*/
	public int GenerateIndexPos()
	{
		//FIll THE LIST WITH ALL THE NUMBERS IF IT'S EMPTY
		if(indexPosList.Count == 0)
		{
			for(int i = 0; i < numberOfDiamondsToCreate; i++)
			{
				indexPosList.Add(i);
			}
		}

		// At exactly 10, 30, 60 or 90 points, the next obstacle in the rotation is queued and its
		// cell removed, so nothing spawns under it. The shuffled list must be filled by then, as
		// StartPlay does.
		if(Points.points.GetCurrentPoints() == 10)
		{
			obstacleNumber = indexObstaclesListShuffled[0];
			tryActivateObstacle = true;
			indexPosList.Remove(indexObstaclesListShuffled[0]);
		}
		else if(Points.points.GetCurrentPoints() == 30)
		{
			obstacleNumber = indexObstaclesListShuffled[1];
			tryActivateObstacle = true;
			indexPosList.Remove(indexObstaclesListShuffled[1]);
		}
		else if(Points.points.GetCurrentPoints() == 60)
		{
			obstacleNumber = indexObstaclesListShuffled[2];
			tryActivateObstacle = true;
			indexPosList.Remove(indexObstaclesListShuffled[2]);
		}
		else if(Points.points.GetCurrentPoints() == 90)
		{
			obstacleNumber = indexObstaclesListShuffled[3];
			tryActivateObstacle = true;
			indexPosList.Remove(indexObstaclesListShuffled[3]);
		}


		//REMOVE INDEX FROM THE LIST
		if(obstacle1.activeSelf && indexPosList.Contains(indexObstaclesList[0]))
		{
			indexPosList.Remove(indexObstaclesList[0]);
		}
		
		if(obstacle2.activeSelf && indexPosList.Contains(indexObstaclesList[1]))
		{
			indexPosList.Remove(indexObstaclesList[1]);
		}

		if(obstacle3.activeSelf && indexPosList.Contains(indexObstaclesList[2]))
		{
			indexPosList.Remove(indexObstaclesList[2]);
		}

		if(obstacle4.activeSelf && indexPosList.Contains(indexObstaclesList[3]))
		{
			indexPosList.Remove(indexObstaclesList[3]);
		}


		int posIndex;

		if(!DataManager.dataManager.isTutorial)
		{
			// Picks uniformly among the remaining cells; the upper bound of Random.Range is
			// excluded.
			posIndex = indexPosList[Random.Range(0, indexPosList.Count)];
		}
		else
		{
			// The tutorial always uses cell 35, which is (0, 96).
			posIndex = 35;
		}

		// Removing the chosen cell means no cell repeats until the list empties and is refilled.
		indexPosList.Remove (posIndex);

		return posIndex;
	}

	//FIll THE LISTS WITH XY VALUES
	void CreateRowOfSevenColums(int row, int limit)
	{
		//RIGHT "X"
		for(int i = 0; i < limit + 1; i+=32)
		{
			List<float> temp = new List<float>();
			temp.Add(i);
			temp.Add(row);
			diamondPositionsList.Add(temp);
		}
		
		//LEFT "X"
		for(int i = -32; i > -(limit + 1); i-=32)
		{
			List<float> temp = new List<float>();
			temp.Add(i);
			temp.Add(row);
			diamondPositionsList.Add(temp);
		}
	}
	
	/// <summary>
	/// Removing drops the first matching value; adding appends even if the slot is already listed.
	/// </summary>
	public void AddOrRemoveAvailableDiamondsIndex(bool remove, int pos)
	{
		string msg = string.Empty;

		if(remove)
		{
			msg = " after REMOVE ";
			indexDiamonds_available.Remove(pos);
		}
		else
		{
			msg = " after ADD ";
			indexDiamonds_available.Add(pos);
		}

		print("INDEX AVAILABLES" + msg + indexDiamonds_available.Count);
	}

	public void ActiveDiamond()
	{
		if(indexDiamonds_available.Count == 0)
		{
			RegenerateListIndexDiamondsAvailable();
		}

		//pick a number avliable
		int index_diamonds = indexDiamonds_available[0];
		//remove al number available
		AddOrRemoveAvailableDiamondsIndex(true, index_diamonds);

		// Slot and cell are chosen separately: the slot selects which pooled diamond moves, and
		// the cell selects where it appears.
		int posIndex = GenerateIndexPos();
		List<float> temp = diamondPositionsList[posIndex];

		diamonds[index_diamonds].GetComponent<Diamond>().Activate(new Vector3(temp[0], temp[1], 0.0f));
	}

	public void ActiveHeart()
	{
		SoundsFX.soundsFx.PlaySoundFX (4);
		// The heart draws from the same unused-cell list as the diamonds, so it lands on a cell no
		// diamond has taken this cycle.
		int posIndex = GenerateIndexPos();

		List<float> temp = diamondPositionsList[posIndex];
		heart_play.GetComponent<Heart>().Activate(new Vector3(temp[0], temp[1], 0.0f));

		// Stops the timer so Update does not spawn the heart again.
		startCounDownHeartShow = false;
	}

	public void ResetObstacles()
	{	
		DeactiveAllObstacle ();
		// After this, the score must not reach a threshold in GenerateIndexPos until
		// ShuffledObsraclesSequence refills the list.
		indexObstaclesListShuffled.Clear ();
	}

	public void Lose()
	{
		startCounDownHeartShow = false;

		tryActivateObstacle = false;

		// With no heart held, obstacles stay only when a second chance may be offered: best score
		// above 0, current score at least half of it, and no offer yet. The division is integer,
		// so a best of 41 needs 20 points.
		if(!isHeartAvailable)
		{
			if(DataManager.dataManager.data_best_score > 0 
			   && Points.points.currentPoints >= DataManager.dataManager.data_best_score/2 && secondTime == 0)
			{
			}
			else
			{
				ResetObstacles();
			}
		}
		else
		{
			// Saves the speed so that StartPlay can resume at it.
			velocityBallToResume = Ball.ball.GetComponent<Ball> ().ballSpeed;
		}

		// deactivate all diamonds and explosions
		for(int i = 0; i < 4; i++)
		{
			diamonds[i].SetActive(false);
			explosions[i].SetActive(false);
		}

		// Clearing makes the next round refill every cell and every diamond slot.
		indexPosList.Clear();
		indexDiamonds_available.Clear ();

		//deactive ball and box
		ball.SetActive(false);
		box.SetActive(false);
		heart_play.SetActive (false);

		TouchHandlerSlide.touchHandler.ResetPosition();
		TouchHandlerSlide.touchHandler.isEnabled = false;

		// The held heart is spent on resuming: secondTime resets and HeartBig.Move is called.
		// isHeartAvailable stays true for StartPlay to consume.
		if(isHeartAvailable)
		{
			secondTime = 0;
			SoundsFX.soundsFx.PlaySoundFX(7);
			HeartBig.GetComponent<HeartBig>().Move();
		}
		else
		{
			if(DataManager.dataManager.data_best_score > 0 
			   && Points.points.currentPoints >= DataManager.dataManager.data_best_score/2 && secondTime == 0)
			{
				// The dialog is offered only when the incentivized video is loaded; otherwise the
				// run ends with obstacles reset. Setting secondTime to 1 blocks another offer.
				if(Ads.adsHandler.IsIncentivizedVideoLoaded())
				{
					SecondChanceDialog.SetActive(true);
					SecondChanceDialog.GetComponent<SecondChance>().showPanel();
					secondTime = 1;
				}
				else
				{
					ResetObstacles();
					secondTime = 0;
					//GAME OVER
					Listener_Lose_game.listener_Lose_game.GameOver();
				}
			}
			else
			{
				secondTime = 0;
				//GAME OVER
				Listener_Lose_game.listener_Lose_game.GameOver();
			}
		}
	}
	
	public void StartPlay()
	{
		TouchHandlerSlide.touchHandler.ResetPosition();

		// The heart timer restarts every round, including a resumed one.
		timeToShowHeart = heartFixedTimeToShow + Time.time;

		print ("TIME TO SHOW = " + timeToShowHeart);

		//include a new heart
		if(!isHeartAvailable)
		{
			startCounDownHeartShow = true;
		}
		else
		{
			startCounDownHeartShow = false;
		}

		if(!DataManager.dataManager.isTutorial)
		{
			RegenerateListIndexDiamondsAvailable();
		}

		//IF THE ITEM IS HEART BIG NOT RESTART ANY POINTS OR OTHER INTERACFACE ITEMS
		if(!isHeartAvailable)
		{
			Points.points.ResetPoints();
			// Refills the obstacle rotation that ResetObstacles may have cleared.
			ShuffledObsraclesSequence();
		}

		if(!DataManager.dataManager.isTutorial)
		{
			ActiveDiamond();
		}

		tryActivateObstacle = false;

		//ACTIVE THE BOX
		BoxEnter.boxEnter.check = true;

		//ACTIVE THE BALL
		if(!DataManager.dataManager.isTutorial)
		{
			ball.GetComponent<Ball>().Activate();
		}


		if(isHeartAvailable)
		{
			// Written after Ball.Activate, so the saved speed is the one that remains; the held
			// heart is then consumed.
			ball.GetComponent<Ball>().ballSpeed = velocityBallToResume;
			isHeartAvailable = false;
		}

		TouchHandlerSlide.touchHandler.isEnabled = true;

		DataManager.dataManager.EndTutorial();
	}


}
