using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Game manager.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Game State of the game.
	/// </summary>
	public enum GameState
	{
		/// <summary>
		/// IDLE does nothing; BOWLING throws once updateTime passes one second;
		/// UPDDATE_BOWLING_BALL reads taps and checks bat and wicket contact; UPDDATE_FIELD_BALL
		/// waits; AUTOPLAY_USERINNINGS simulates a ball every autoPlayUpdateOffsetTime.
		/// </summary>
		GAME_STATE_IDLE,
		GAME_STATE_BOWLING, 
		GAME_STATE_UPDDATE_BOWLING_BALL, 
		GAME_STATE_UPDDATE_FIELD_BALL,
		GAME_STATE_AUTOPLAY_USERINNINGS
	};

	public enum GameModes
	{
		LEGEND_BATTING,
		IPL_2017,
		CAREER
	};
	public enum MatchStatus
	{
		MATCH_STATUS_NOT_STARTED,
		MATCH_STATUS_PLAYING,
		MATCH_STATUS_USER_WON, 
		MATCH_STATUS_USER_LOST
	};

	/// <summary>
	/// A value type, so getUserTeamStatus and getOpponentTeamStatus hand out copies; editing them
	/// does not change this manager.
	/// </summary>
	public struct TeamStatus
	{
		public int runsScored;
		public int ballsPlayed;
		public int remainingBalls;
		public int targetScore;
		public int wicketsFallen;
		public MatchStatus matchStatus;
	}

	/// <summary>
	/// The ball.
	/// </summary>
	public Ball ball;
	/// <summary>
	/// The batsman.
	/// </summary>
	public Batsman batsman;
	/// <summary>
	/// The pitch pointer.
	/// </summary>
	public GameObject pitchPointer;

	/// <summary>
	/// The bat position.
	/// </summary>
	public GameObject batPosition;

	/// <summary>
	/// The flip boards.
	/// </summary>
	public Flipboards _flipBoards;

	/// <summary>
	/// The particle effect.
	/// </summary>
	public GameObject particleEffect;
	/// <summary>
	/// The particle effect2.
	/// </summary>
	public GameObject particleEffect2;

	/// <summary>
	/// The update time.
	/// </summary>
	public float updateTime;
	/// <summary>
	/// The can throw ball.
	/// </summary>
	bool canThrowBall = false;


	/// <summary>
	/// The ball reach time to batsman.
	/// </summary>
	public float ballReachTimeToBatsman;

	/// <summary>
	/// The ball reach time.
	/// </summary>
	public float ballReachTime = 0.5f;
	/// <summary>
	/// The time diff offset.
	/// </summary>
	float timeDiffOffset = 0.1f;
	/// <summary>
	/// The current game state.
	/// </summary>
	private GameState currentGameState;

	/// <summary>
	/// The m instance.
	/// </summary>
	private static GameManager _mInstance;

	/// <summary>
	/// The batsman animation start time.
	/// </summary>
	float batsmanAnimStartTime = 0;
	/// <summary>
	/// The can batsman hit shot.
	/// </summary>
	public bool canBatsmanHitShot = false;
	/// <summary>
	/// The can ball hit wicket.
	/// </summary>
	public bool canBallHitWicket = false;

	/// <summary>
	/// The pitch pointer limits.
	/// </summary>
	public Vector2 pitchPointerLimits;

	/// <summary>
	/// The wickets.
	/// </summary>
	public GameObject wickets;

	/// <summary>
	/// The _wickets animation.
	/// </summary>
	Animator _wicketsAnimation;

	/// <summary>
	/// The bat position x.
	/// </summary>
	float batPositonX;
	/// <summary>
	/// The wicket position x.
	/// </summary>
	float wicketPositionX;
	/// <summary>
	/// The current time diff.
	/// </summary>
	float currentTimeDiff;
	/// <summary>
	/// The runs scored.
	/// </summary>
	private int runsScored;

	/// <summary>
	/// The _audio.
	/// </summary>
	AudioSource _audio;
	/// <summary>
	/// The _rms manager.
	/// </summary>
	public RmsManager _rmsManager;
	/// <summary>
	/// The user team status.
	/// </summary>
	public TeamStatus userTeamStatus;
	/// <summary>
	/// The opponent team status.
	/// </summary>
	public TeamStatus opponentTeamStatus;
	/// <summary>
	/// The continuous wins.
	/// </summary>
	int continuousWins = 0;

	/// <summary>
	/// Stays at 20 once setAUserMatch has run, and setMatchStatus derives balls played from
	/// whatever value it holds.
	/// </summary>
	private int totalOvers = 50;
	/// <summary>
	/// The sound increase speed.
	/// </summary>
	public int soundIncreaseSpeed;
	/// <summary>
	/// The sound value.
	/// </summary>
	float soundValue = 0;

	/// <summary>
	/// The minimum velocity of the ball.
	/// </summary>
	public float minVelocity = 5;
	/// <summary>
	/// The maximum velocity of the ball.
	/// </summary>
	public float maxVelocity = 10;
	/// <summary>
	/// The _hud layer.
	/// </summary>
	HudLayer _hudLayer;
	/// <summary>
	/// The _score bar.
	/// </summary>
	public Scorebar _scoreBar;
	/// <summary>
	/// The _auto play object.
	/// </summary>
	public AutoPlay _autoPlayObj;
	/// <summary>
	/// The run indicators.
	/// </summary>
	public GameObject runIndicators;

	/// <summary>
	/// The _achievement manager.
	/// </summary>
	public AchievementManager _achievementManager;
	/// <summary>
	/// The _commentary.
	/// </summary>
	public CommentaryManager _commentary;

	public ChallengeComplete _challengeComplete;
	/// <summary>
	/// The _admob.
	/// </summary>
	AdmobIntegration _admob;

	/// <summary>
	/// The is game paused.
	/// </summary>
	bool isGamePaused = false;

	/// <summary>
	/// The can play animation.
	/// </summary>
	bool canPlayAnimation = false;

	/// <summary>
	/// The is animation played.
	/// </summary>
	bool isAnimationPlayed = false;
	/// <summary>
	/// The current type of the game mode.
	/// </summary>
	private GameModes currentGameMode;
	/// <summary>
	/// The user team players data.
	/// </summary>
	public XmlNodeList userTeamPlayersData;

	/// <summary>
	/// The ball by ball status.
	/// </summary>
	private List<int> ballByBallStatus;
	/// <summary>
	/// Counts matches toward the next career challenge; onMatchCompleted resets it after five in
	/// CAREER mode, while other modes only grow it.
	/// </summary>
	private int totalMatchesPlayed;
	private int totalStageRuns;
	/// <summary>
	/// The is challenge completed.
	/// </summary>
	private bool isChallengeCompleted;

	/// <summary>
	/// The is user out.
	/// </summary>
	bool isUserOut = false;
	/// <summary>
	/// The name of the user team.
	/// </summary>
	private string userTeamName;
	/// <summary>
	/// The name of the opponent team.
	/// </summary>
	private string opponentTeamName;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		totalStageRuns = 0;
		totalMatchesPlayed = 0;
		isGamePaused = false;
		// The most recent Awake wins; getInstance returns null until one has run.
		_mInstance = this;
		canPlayAnimation = false;
		setGameState (GameState.GAME_STATE_IDLE);
		_audio = GetComponent<AudioSource> ();
		_rmsManager = GetComponent<RmsManager> ();
		_hudLayer = GetComponent<UIController> ().hudLayer.GetComponent<HudLayer> ();
		_achievementManager = GetComponent <AchievementManager> ();
		_admob = GetComponent<AdmobIntegration> ();

		// The wicket x is read once here, so moving the wickets later does not move the hit check.
		_wicketsAnimation = wickets.GetComponent <Animator> ();
		wicketPositionX = wickets.transform.position.x;

		continuousWins = 0;

		ballByBallStatus = new List<int> ();
	}

	/// <summary>
	/// Use this for initialization.
	/// </summary>
	void Start () 
	{
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () 
	{
		// Pausing here freezes the state machine, updateTime and the volume fade, independently of
		// Time.timeScale.
		if (isGamePaused == true)
			return;
		switch (currentGameState) 
		{
		case GameState.GAME_STATE_IDLE:
			break;
		case GameState.GAME_STATE_BOWLING:
			// Waits more than one second of scaled time between setting up a ball and bowling it.
			if(updateTime > 1)
			{
				throwBall();
				setGameState(GameState.GAME_STATE_UPDDATE_BOWLING_BALL);
				resetUpdateTime();
			}
			break;
		case GameState.GAME_STATE_UPDDATE_BOWLING_BALL:
			// Only the first touch counts, and only when it lifts.
			if(Input.touchCount > 0)
			{
				if(Input.touches[0].phase == TouchPhase.Ended)
				{
					if(ball.enabled && !isAnimationPlayed)
					{
						batsmanAnimStartTime = ball.getUpdateTime();
						// Offset of the tap from the ideal moment: tap time plus the batsman's
						// swing time minus the ball's arrival time. Example: tap at 0.40, swing
						// 0.30, arrival 0.75 gives -0.05, early by 0.05 and inside the 0.1 window.
						// Negative means early, positive late.
						currentTimeDiff = Mathf.Abs(batsmanAnimStartTime + batsman.getPerfectTime() - ballReachTimeToBatsman);
						GetComponent<UIController>().hudLayer.GetComponent<HudLayer>().setTiming(
							batsmanAnimStartTime + batsman.getPerfectTime() - ballReachTimeToBatsman);
						if(currentTimeDiff < timeDiffOffset)
						{
							canBatsmanHitShot = true;
							canPlayAnimation = true;
						}
						else
						{
							// A mistimed tap swings at once with no shot, and isAnimationPlayed
							// locks out further taps for this ball.
							canPlayAnimation = false;
							canBatsmanHitShot = false;
							batsman.setAnimatioinState(1);
							isAnimationPlayed = true;
						}
					}
				}
			}
			// For Editor only.
			else if(Input.GetKeyDown(KeyCode.Space))
			{
				if(ball.enabled && !isAnimationPlayed)
				{
					batsmanAnimStartTime = ball.getUpdateTime();
					currentTimeDiff = Mathf.Abs(batsmanAnimStartTime + batsman.getPerfectTime() - ballReachTimeToBatsman);
					GetComponent<UIController>().hudLayer.GetComponent<HudLayer>().setTiming(
						batsmanAnimStartTime + batsman.getPerfectTime() - ballReachTimeToBatsman);
					if(currentTimeDiff < timeDiffOffset)
					{
						canBatsmanHitShot = true;
						canPlayAnimation = true;
					}
					else
					{
						canPlayAnimation = false;
						canBatsmanHitShot = false;
						batsman.setAnimatioinState(1);
						isAnimationPlayed = true;
					}
					canPlayAnimation = true; // just for editor testing
				}
			}
			// A good tap delays the swing until the time left before the ball reaches the batsman
			// falls below the swing time, so the swing lands as the ball arrives.
			if(ballReachTimeToBatsman - ball.getUpdateTime() < batsman.getPerfectTime() && canPlayAnimation && !isAnimationPlayed)
			{
				isAnimationPlayed = true;
				canPlayAnimation = false;
				batsman.setAnimatioinState(1);
			}
			// Contact is an x-only match within 0.1 units; leaving this state makes the shot fire
			// once.
			if(Mathf.Abs(batPositonX - ball.transform.position.x) < 0.1f && canBatsmanHitShot)
			{
				hitShot();
				setGameState(GameState.GAME_STATE_UPDDATE_FIELD_BALL);
			}
			// canBallHitWicket is cleared so the wicket fires once per ball; the ball is knocked
			// upward under gravity -9.
			if(Mathf.Abs(wicketPositionX - ball.transform.position.x) < 0.1f && canBallHitWicket)
			{
				canBallHitWicket = false;
				ball.setBallVelocity( new Vector2(0,2));
				ball.setGravity(-9);
				_wicketsAnimation.SetInteger ("anim_id",1);
				ball.setSaveBallPath (false);
				ball.incrementBallIndex();
			}
			break;
		case GameState.GAME_STATE_UPDDATE_FIELD_BALL:
			break;
		case GameState.GAME_STATE_AUTOPLAY_USERINNINGS:
			if(updateTime > autoPlayUpdateOffsetTime)
			{
				autoPlayUser();
				resetUpdateTime();
			}
			break;
		}

		// Grows in every unpaused frame whatever the state; the states that use it reset it
		// themselves.
		updateTime += Time.deltaTime;
		GetComponent<AudioSource> ().volume = Mathf.Lerp (GetComponent<AudioSource> ().volume, soundValue, Time.deltaTime * soundIncreaseSpeed);
	}

	/// <summary>
	/// Autoplay timing for user.
	/// </summary>
	public float autoPlayUpdateOffsetTime = 0.1f;


	/// <summary>
	/// Raises the pause event.
	/// </summary>
	public void onPause()
	{
		// With timeScale 0, Time.deltaTime is zero, so updateTime and the volume fade stall while
		// Update keeps running.
		Time.timeScale = 0;
	}
	/// <summary>
	/// Raises the resume event.
	/// </summary>
	public void onResume()
	{
		Time.timeScale = 1;
	}
	/// <summary>
	/// Exits from ingame.
	/// </summary>
	public void exitFromIngame()
	{
		ball.enabled = false;
		setGameState (GameState.GAME_STATE_IDLE);
		_flipBoards.hideAllFlipboards ();
	}

	/// <summary>
	/// Autoplay logic for user for auto play only.
	/// </summary>
	private void autoPlayUser()
	{
		// Integer Range excludes 120, so values run from wickets*10 to 119 and each wicket drops
		// the ten lowest. With no wickets: six 10, four 10, three 15, two 25, one 40, out 20 out
		// of 120; from two wickets on, sixes and fours no longer occur.
		int randomNumber = Random.Range (userTeamStatus.wicketsFallen * 10, 120);
		int runs = 0;

		if (randomNumber < 10) 
		{
			//6
			runs = 6;
		} 
		else if(randomNumber < 20)
		{
			// 4
			runs = 4;
		}
		else if(randomNumber < 35)
		{
			// 3
			runs = 3;
		}
		else if(randomNumber < 60)
		{
			// 2
			runs = 2;
		}
		else if(randomNumber < 100)
		{
			// 1
			runs = 1;
		}
		else
		{
			// out
			userTeamStatus.wicketsFallen++;
		}
		// Unlike onRunsScored, this adds nothing to totalStageRuns or career runs, and a dismissal
		// still uses up a ball.
		runsScored += runs;
		userTeamStatus.runsScored += runs;
		userTeamStatus.ballsPlayed ++;
		userTeamStatus.remainingBalls --;
		updateInningStatus ();
		showAutoPlayInfo ();
	}

	/// <summary>
	/// Sets the pitch pointer.
	/// Pitch pointer is a visual dot we see on screen and ball bounces over that point.
	/// </summary>
	public void setPitchPointer()
	{
		Vector3 p = pitchPointer.transform.position;
		// Only x is randomised, between pitchPointerLimits.x and pitchPointerLimits.y; y and z are
		// kept.
		p.x = Random.Range (pitchPointerLimits.x, pitchPointerLimits.y);
		pitchPointer.transform.position = p;
	}
	/// <summary>
	/// Throws the ball.
	/// </summary>
	public void throwBall()
	{
		_hudLayer.needToWinInfo.gameObject.SetActive (false);
		// The pointer must move before the flight is computed, since the height and bounce time
		// both read its new position.
		setPitchPointer();
		Vector2 v = new Vector2 ();
		float ballFlyHeight = Mathf.Abs (ball.transform.position.y - pitchPointer.transform.position.y);
		float gravityAcceleration = 0.8f;
		ball.setGravity (gravityAcceleration);



		// Also the window that tap timing in Update is measured against. batPositonX is only set
		// in startCricketGame.
		ballReachTimeToBatsman = Random.Range (0.65f, 0.95f);


		// v.x brings the ball to the bat x in ballReachTimeToBatsman; ballReachTime is the part of
		// that spent reaching the pointer.
		v.x = (batPositonX - ball.transform.position.x) / ballReachTimeToBatsman;
		ballReachTime = Mathf.Abs((ball.transform.position.x - pitchPointer.transform.position.x) / v.x);

		// Solves height = v.y*t + 0.5*g*t*t for v.y so the ball meets the pointer after
		// ballReachTime. Example: height 2, t 0.4, g 0.8 gives (2 - 0.064) / 0.4 = 4.84.
		v.y = (ballFlyHeight - (0.5f * gravityAcceleration * ballReachTime * ballReachTime))/ ballReachTime;


		ball.setBallVelocity (v);

		ball.setBasePosition (pitchPointer.transform.position.y);
		ball.setBallDirection (-1);
		ball.enabled = true;
		updateTime = 0;
		canThrowBall = true;
		// The ball path is only recorded in IPL_2017.
		if(currentGameMode != GameModes.LEGEND_BATTING && currentGameMode != GameModes.CAREER)
		ball.setSaveBallPath (true);
	}

	/// <summary>
	/// Hits the shot.
	/// </summary>
	public void hitShot()
	{
		float angle = 45.0f * Mathf.Deg2Rad;
		// Maps timing error linearly onto speed: error 0 gives maxVelocity, error equal to
		// timeDiffOffset gives minVelocity. Example with the defaults: error 0.05 gives 0.5 * 5 +
		// 5 = 7.5.
		float velocity = ((currentTimeDiff - timeDiffOffset) / - timeDiffOffset) 
			* (maxVelocity - minVelocity) + minVelocity;
		// Both components use Sin; at 45 degrees sin equals cos, so 7.5 becomes about 5.30 on each
		// axis.
		Vector2 v = new Vector2 (velocity * Mathf.Sin(angle), velocity * Mathf.Sin(angle));
		float gravity = -9;

		ball.setBallVelocity (v);
		ball.setBallDirection (1);
		ball.setGravity (gravity);
		ball.playBatHitSound ();
		Vector2 ballPosition = ball.transform.position;
		// Predicts the ball height at the screen's horizontal edge only to pick commentary; no
		// runs are awarded here.
		float boundaryDistanceX = ball.screenHorizontalBoundaries.x - ballPosition.x;
		float fieldTime = boundaryDistanceX / v.x;
		float distanceCovered = (v.y * fieldTime) + 0.5f * gravity * fieldTime * fieldTime;
		if (ballPosition.y + distanceCovered > ball.run_4_pos) {
			_commentary.playCommentary (6);
		} else if (ballPosition.y + distanceCovered > ball.run_3_pos) {
			_commentary.playCommentary (4);
		}
		batsman.playShotHitEffect ();
		ball.setSaveBallPath (false);
		ball.incrementBallIndex();
	}

	public void onRunsScored(int runs)
	{
		// The banner shows on every scoring ball; resetGameManager hides it only in
		// LEGEND_BATTING.
		_admob.showBannerAd ();

		if(currentGameMode == GameModes.LEGEND_BATTING)
		_achievementManager.onRunsScored (runs);

		if (currentGameMode == GameModes.CAREER) {
			_rmsManager.userCareerData.runsScored += runs;
		}
		totalStageRuns += runs;
		runsScored += runs;
		userTeamStatus.runsScored += runs;
		// Counts the ball but does not evaluate the innings; updateInningStatus is not called
		// here.
		userTeamStatus.ballsPlayed ++;
		userTeamStatus.remainingBalls --;
		// Wickets use flipboard value 7 in onWicketAnimationCompleted.
		_flipBoards.showFilpBoard (runs);
		if (runs == 6) {
			particleEffect.SetActive(true);
			particleEffect.transform.GetChild(0).GetComponent<ParticleSystem>().Play();	
			particleEffect2.SetActive (true);
			particleEffect2.transform.GetChild(0).GetComponent<ParticleSystem>().Play();	
			particleEffect2.transform.GetChild(1).GetComponent<ParticleSystem>().Play();	
			particleEffect2.transform.GetChild(2).GetComponent<ParticleSystem>().Play();	
		}
		if (runs == 4) 
		{
			particleEffect2.SetActive (true);
			particleEffect2.transform.GetChild(0).GetComponent<ParticleSystem>().Play();	
			particleEffect2.transform.GetChild(1).GetComponent<ParticleSystem>().Play();	
			particleEffect2.transform.GetChild(2).GetComponent<ParticleSystem>().Play();	
		}
		// Odd runs swap strike; an odd run on an over's last ball swaps again at over end in
		// updateInningStatus.
		if (runs == 1 || runs == 3) {
			batsman.changeBatsmanStrike();
		}
		soundValue = 1;
		batsman.setAnimatioinState (0);
		// One entry per ball: the runs, or -1 for a wicket.
		ballByBallStatus.Add (runs);
	}

	/// <summary>
	/// Updates the inning status after 1 ball played.
	/// </summary>
	public void updateInningStatus()
	{
		// The target is checked first, so reaching it on the last ball is still a win.
		if (userTeamStatus.runsScored >= userTeamStatus.targetScore) {
			userTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_USER_WON;
			GetComponent<UIController> ().showMatchCompleted ();
			_scoreBar.gameObject.SetActive(false);

			continuousWins ++;
			_rmsManager.userGameData.userPlayableScore ++;
			// Every third straight win unlocks an opponent; the clamp also lifts a count below 4
			// to 4 and caps it at 15.
			if(continuousWins % 3 == 0)
			{
				_rmsManager.userGameData.opponentsUnlocked ++;
				_rmsManager.userGameData.opponentsUnlocked = Mathf.Clamp(_rmsManager.userGameData.opponentsUnlocked, 
					4, 15);
			}
			// Integer division: a playable score of 25 gives 10 - 2 = 8; 100 and above gives 0.
			int playPlace = 10 - _rmsManager.userGameData.userPlayableScore/10;
			playPlace = Mathf.Clamp (playPlace, 0, 10);

			_rmsManager.userGameData.userBattingPlace = playPlace;
			
			_rmsManager.SaveData ();
			_achievementManager.onMatchCompleted (true);
			soundValue = 0.1f;
			if(currentGameState == GameState.GAME_STATE_AUTOPLAY_USERINNINGS)
			{
				_autoPlayObj.onInningsCompleted();
				setGameState(GameState.GAME_STATE_IDLE);
			}
			_admob.showInterstitial();
			if(currentGameMode == GameModes.IPL_2017)
			{
				GetComponent<TournamentManager>().setUserMatchWinner( true, userTeamStatus.runsScored, 
					userTeamStatus.ballsPlayed, opponentTeamStatus.runsScored, opponentTeamStatus.ballsPlayed);
			}
			totalMatchesPlayed ++;
			onMatchCompleted();
		} else if (userTeamStatus.remainingBalls < 1) {
			userTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_USER_LOST;
			continuousWins = 0;
			soundValue = 0.1f;
			if(currentGameState == GameState.GAME_STATE_AUTOPLAY_USERINNINGS)
			{
				_autoPlayObj.onInningsCompleted();
				setGameState(GameState.GAME_STATE_IDLE);
				_scoreBar.gameObject.SetActive(false);
			}
			else
			{
				GetComponent<UIController> ().showMatchCompleted ();
				_scoreBar.gameObject.SetActive(false);
			}
			_achievementManager.onMatchCompleted (false);
			if(currentGameMode == GameModes.IPL_2017)
			{
				GetComponent<TournamentManager>().setUserMatchWinner( false, userTeamStatus.runsScored, 
					userTeamStatus.ballsPlayed, opponentTeamStatus.runsScored, opponentTeamStatus.ballsPlayed);
			}
			totalMatchesPlayed ++;
			onMatchCompleted();
		} else if (userTeamStatus.wicketsFallen >= 10) {
			userTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_USER_LOST;
			continuousWins = 0;
			soundValue = 0.1f;
			if(currentGameState == GameState.GAME_STATE_AUTOPLAY_USERINNINGS)
			{
				_autoPlayObj.onInningsCompleted();
				setGameState(GameState.GAME_STATE_IDLE);
				_scoreBar.gameObject.SetActive(false);
			}
			else
			{
				GetComponent<UIController> ().showMatchCompleted ();
				_scoreBar.gameObject.SetActive(false);
			}
			_achievementManager.onMatchCompleted (false);

			if(currentGameMode == GameModes.IPL_2017)
			{
				GetComponent<TournamentManager>().setUserMatchWinner( false, userTeamStatus.runsScored, 
					userTeamStatus.ballsPlayed, opponentTeamStatus.runsScored, opponentTeamStatus.ballsPlayed);
			}
			totalMatchesPlayed ++;
			onMatchCompleted();
		} 
		//	If user inning is in play mode.
		else if (currentGameMode == GameModes.LEGEND_BATTING) 
		{
			// Once out in LEGEND_BATTING, the rest of the innings is simulated rather than bowled.
			if(isUserOut)
			{
				setGameState(GameState.GAME_STATE_AUTOPLAY_USERINNINGS);
				_autoPlayObj.showAutoPlayInfo();
			}
			else
			{
				_scoreBar.updateScoreBar();
				resetGameManager();
			}
		} 
		else if (currentGameMode == GameModes.CAREER) 
		{
			// CAREER ignores isUserOut and bowls the next ball; only the target, the balls or ten
			// wickets end it.
			_scoreBar.updateScoreBar();
			resetGameManager();
		}
		else 
		{
			if(isUserOut)
			{
				batsman.setBatsmanOut();
			}
			// An over ends whenever ballsPlayed is a multiple of six, counted from the innings
			// start, including balls set by setMatchStatus.
			if(userTeamStatus.ballsPlayed % 6 == 0)
			{
				batsman.changeBatsmanStrike();
				ball.resetCurrentBallIndex();
			}
			if(isUserOut)
			{
				// The ball log is cleared only on this out-at-over-end path and in startNewGame.
				GetComponent<UIController>().showBatsmanSelection();
				if(userTeamStatus.ballsPlayed % 6 == 0)
				{
					resetBallByBallStatus();
					ball.onOverCompleted();
				}
			}
			else
			{
				// Over is completed.
				if(userTeamStatus.ballsPlayed % 6 == 0)
				{
					// At the end of an over the next ball is not set up here.
					GetComponent<UIController>().showEndOfTheOver();
					_scoreBar.updateScoreBar();
				}
				else
				{
					_scoreBar.updateScoreBar();
					resetGameManager();
				}
			}
		}
	}

	/// <summary>
	/// Raises the match completed event.
	/// </summary>
	void onMatchCompleted()
	{
		// Runs only on every fifth match in CAREER; the counter is reset afterwards.
		if (totalMatchesPlayed >= 5 && currentGameMode == GameModes.CAREER) {
			int completedStages = _rmsManager.userCareerData.completedStages;
			
			int stageScore = 50;

			bool isAnyStageUnlocked = false;
			int countedStages = 0;
			
			// The stage target starts at 50 and adds 50 * (k / 10 + 1) for each completed stage k.
			// Example: 0 stages 50, 3 stages 200, 10 stages 600. It is compared with total career
			// runs, not runs since the checkpoint.
			do {
				
				if( countedStages < completedStages  )
				{
					isAnyStageUnlocked = true;
					countedStages++;
					stageScore += 50 * (countedStages / 10 + 1) ;
				}
				else
					isAnyStageUnlocked = false;
				
				
			}while( isAnyStageUnlocked == true );

			if (_rmsManager.userCareerData.runsScored >= stageScore) {
				_rmsManager.userCareerData.completedStages ++;
				_rmsManager.userCareerData.checkPointRuns = _rmsManager.userCareerData.runsScored;
				_rmsManager.saveUserCareerData();
			}

			_challengeComplete.setChallengeComplete(stageScore, _rmsManager.userCareerData.runsScored);
			totalMatchesPlayed = 0;
			// Stays true until setIsChallengeCompleted clears it.
			isChallengeCompleted = true;
		}
	}

	/// <summary>
	/// Gets the is challenge completed.
	/// </summary>
	/// <returns><c>true</c>, if is challenge completed was gotten, <c>false</c> otherwise.</returns>
	public bool getIsChallengeCompleted()
	{
		return isChallengeCompleted;
	}

	/// <summary>
	/// Sets the is challenge completed.
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void setIsChallengeCompleted(bool value)
	{
		isChallengeCompleted = value;
	}

	/// <summary>
	/// Gets the total matches played.
	/// </summary>
	/// <returns>The total matches played.</returns>
	public int getTotalMatchesPlayed()
	{
		return totalMatchesPlayed;
	}

	/// <summary>
	/// Gets the total stage runs.
	/// </summary>
	/// <returns>The current stage runs.</returns>
	public int getCurrentStageRuns()
	{
		return totalStageRuns;
	}

	/// <summary>
	/// Resets the ball by ball status for end of a over.
	/// </summary>
	public void resetBallByBallStatus()
	{
		ballByBallStatus.Clear ();
	}
	/// <summary>
	/// Shows the auto play info.
	/// </summary>
	private void showAutoPlayInfo()
	{
		_autoPlayObj.updateScore (userTeamStatus);
	}

	/// <summary>
	/// Sets the state of the game.
	/// </summary>
	/// <param name="state">State.</param>
	private void setGameState(GameState state)
	{
		currentGameState = state;
	}

	/// <summary>
	/// Gets the state of the game.
	/// </summary>
	/// <returns>The game state.</returns>
	public GameState getGameState()
	{
		return currentGameState;
	}
	/// <summary>
	/// Resets the update time.
	/// </summary>
	private void resetUpdateTime()
	{
		updateTime = 0;
	}
	/// <summary>
	/// Starts the cricket game.
	/// </summary>
	public void startCricketGame()
	{
		isAnimationPlayed = false;
		canPlayAnimation = false;
		isGamePaused = false;
		isUserOut = false;
		setSoundVolume(0.1f);
		resetGameManager ();
		canBallHitWicket = true;
		batPositonX = batPosition.transform.position.x;
		setGameState (GameState.GAME_STATE_BOWLING);
		playSounds ();
		_scoreBar.createScoreUpdateBar ();
		_scoreBar.showScoreBar();
	}

	/// <summary>
	/// Loads the players data.
	/// </summary>
	public void loadPlayersData()
	{
		userTeamPlayersData = XmlReader.loadXmlData ("data/players_data/" + userTeamName.ToLower());
	}

	/// <summary>
	/// Sets the match status.
	/// </summary>
	/// <param name="remainingBalls">Remaining balls.</param>
	/// <param name="remainingRuns">Remaining runs.</param>
	/// <param name="opponentScore">Opponent score.</param>
	/// <param name="userWickets">User wickets.</param>
	public void setMatchStatus(int remainingBalls, int remainingRuns, int opponentScore, int userWickets)
	{
		// remainingRuns is the runs still needed, so the target minus runs scored equals
		// remainingRuns. Example: opponent 180 with 30 needed gives 151 scored and a target of
		// 181. Balls played uses totalOvers, which is 50 unless setAUserMatch ran.
		userTeamStatus.ballsPlayed = totalOvers * 6 - remainingBalls; 
		userTeamStatus.remainingBalls = remainingBalls;
		userTeamStatus.runsScored = opponentScore - remainingRuns + 1;
		userTeamStatus.targetScore = opponentScore + 1;
		userTeamStatus.wicketsFallen = userWickets;
		userTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_PLAYING;

		opponentTeamStatus.ballsPlayed = totalOvers * 6;
		opponentTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_PLAYING;
		opponentTeamStatus.remainingBalls = 0;
		opponentTeamStatus.runsScored = opponentScore;
		opponentTeamStatus.targetScore = 0;
		// Integer Range excludes the max: 3 to 7 wickets here, 1 to 9 in setAUserMatch.
		opponentTeamStatus.wicketsFallen = Random.Range (3, 8);
	}

	/// <summary>
	/// Sets a user match.
	/// </summary>
	/// <param name="opponentRuns">Opponent runs.</param>
	/// <param name="currentMatchIndex">Current match index.</param>
	public void setAUserMatch(int opponentRuns, int currentMatchIndex)
	{
		totalOvers = 20;
		userTeamStatus.ballsPlayed = 0; 
		userTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_PLAYING;
		userTeamStatus.remainingBalls = totalOvers * 6;
		userTeamStatus.runsScored = 0;
		userTeamStatus.targetScore = opponentRuns + 1;
		userTeamStatus.wicketsFallen = 0;

		opponentTeamStatus.ballsPlayed = totalOvers * 6;
		opponentTeamStatus.matchStatus = MatchStatus.MATCH_STATUS_PLAYING;
		opponentTeamStatus.remainingBalls = 0;
		opponentTeamStatus.runsScored = opponentRuns;
		opponentTeamStatus.targetScore = 0;
		opponentTeamStatus.wicketsFallen = Random.Range (1, 10);
	}

	/// <summary>
	/// Sets the user team stats.
	/// </summary>
	/// <param name="stats">Stats.</param>
	public void setUserTeamStats(TeamStatus stats)
	{
		userTeamStatus = stats;
	}

	/// <summary>
	/// Sets the opponent team stats.
	/// </summary>
	/// <param name="stats">Stats.</param>
	public void setOpponentTeamStats(TeamStatus stats)
	{
		opponentTeamStatus = stats;
	}

	/// <summary>
	/// Plaies the sounds.
	/// </summary>
	public void playSounds()
	{
		_audio.Play ();
	}
	/// <summary>
	/// Pauses the sounds.
	/// </summary>
	private void pauseSounds()
	{
		_audio.Stop ();
	}

	/// <summary>
	/// Updates the ball status on every ball is played.
	/// </summary>
	public void updateBallStatus()
	{
	}

	/// <summary>
	/// On wicket animation is completed.
	/// </summary>
	public void onWicketAnimationCompleted()
	{
		// Counts the ball and the wicket but does not evaluate the innings.
		isUserOut = true;
		userTeamStatus.wicketsFallen ++;
		userTeamStatus.ballsPlayed ++;
		userTeamStatus.remainingBalls --;
		_flipBoards.showFilpBoard (7);
		batsman.setAnimatioinState (0);
		_wicketsAnimation.SetInteger ("anim_id",0);
		ballByBallStatus.Add (-1);

	}

	/// <summary>
	/// Gets the ball by ball status.
	/// </summary>
	/// <returns>The ball by ball status.</returns>
	public List<int> getBallByBallStatus()
	{
		// This is the live list, not a copy; callers that edit it change the ball log.
		return ballByBallStatus;
	}

	/// <summary>
	/// Starts the new game.
	/// </summary>
	public void startNewGame()
	{
		// Undoes onPause so a new game does not start frozen.
		Time.timeScale = 1;
	
		ball.resetBall ();
		ball.resetCurrentBallIndex ();
		ballByBallStatus.Clear ();
		batsman.setAnimatioinState (0);
		_wicketsAnimation.SetInteger ("anim_id",0);
		setGameState (GameState.GAME_STATE_IDLE);
		if (currentGameMode == GameModes.IPL_2017) {
			loadPlayersData();
		}
	}

	/// <summary>
	/// Resets the game manager.
	/// </summary>
	public void resetGameManager()
	{
		isAnimationPlayed = false;
		canPlayAnimation = false;
		soundValue = 0.1f;
		canBallHitWicket = true;
		canBatsmanHitShot = false;
		// Back to BOWLING, so Update bowls the next ball a second after this.
		setGameState (GameState.GAME_STATE_BOWLING);
		resetUpdateTime ();
		_wicketsAnimation.SetInteger ("anim_id",0);
		ball.resetBall ();
		batsman.setAnimatioinState (0);
		if(currentGameMode == GameModes.LEGEND_BATTING)
			_admob.hideBannerAd();
	}

	/// <summary>
	/// Resets the total played matches.
	/// </summary>
	public void resetTotalPlayedMatches()
	{
		totalMatchesPlayed = 0;
		totalStageRuns = 0;
	}

	/// <summary>
	/// Sets the game mode.
	/// </summary>
	/// <param name="mode">Mode.</param>
	public void setGameMode(GameModes mode)
	{
		currentGameMode = mode;
	}

	/// <summary>
	/// Gets the game mode.
	/// </summary>
	/// <returns>The game mode.</returns>
	public GameModes getGameMode()
	{
		return currentGameMode;
	}

	/// <summary>
	/// Sets the name of the opponent team.
	/// </summary>
	/// <param name="opponent">Opponent.</param>
	public void setOpponentTeamName(string opponent)
	{
		opponentTeamName = opponent;
	}

	/// <summary>
	/// Gets the name of the opponent team.
	/// </summary>
	/// <returns>The opponent team name.</returns>
	public string getOpponentTeamName()
	{
		return opponentTeamName;
	}

	/// <summary>
	/// Sets the name of the user team.
	/// </summary>
	/// <param name="team">Team.</param>
	public void setUserTeamName(TournamentManager.TournamentTeamIds team)
	{
		batsman.setBatsmanTeam (team);
		// Stores the enum's name text; loadPlayersData lowercases it into a resource path, so it
		// must be set before that runs.
		userTeamName = "" + team;
	}

	/// <summary>
	/// Gets the name of the user team.
	/// </summary>
	/// <returns>The user team name.</returns>
	public string getUserTeamName()
	{
		return userTeamName;
	}

	/// <summary>
	/// Gets the user team status.
	/// </summary>
	/// <returns>The user team status.</returns>
	public TeamStatus getUserTeamStatus()
	{
		return userTeamStatus;
	}

	/// <summary>
	/// Gets the opponent team status.
	/// </summary>
	/// <returns>The opponent team status.</returns>
	public TeamStatus getOpponentTeamStatus()
	{
		return opponentTeamStatus;
	}

	/// <summary>
	/// Pauses the game manager.
	/// </summary>
	/// <param name="paused">If set to <c>true</c> paused.</param>
	public void pauseGameManager(bool paused)
	{
		print ("paused = " + paused);
		// Only stops Update; Time.timeScale is untouched.
		isGamePaused = paused;
	}

	/// <summary>
	/// Hides the banner ad.
	/// </summary>
	public void hideBannerAd()
	{
		_admob.hideBannerAd ();
	}

	/// <summary>
	/// Shows the interstitial ad.
	/// </summary>
	public void showInterstitialAd()
	{
		_admob.showInterstitial ();
	}

	/// <summary>
	/// Sets the sound volume.
	/// </summary>
	/// <param name="volume">Volume.</param>
	public void setSoundVolume(float volume)
	{
		soundValue = volume;
	}

	/// <summary>
	/// Raises the tap info event.
	/// </summary>
	public void onTapInfo()
	{
	}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static GameManager getInstance()
	{
		return _mInstance;
	}

}
