/*
 * Shows a pre-match info panel and animates it. showInfo fills the labels from GameManager's team
 * status. Update then runs a timed state machine: it counts the opponent score up one run per
 * step, then the user team score, then reveals the target line, and finally shows the tap prompt
 * before going idle. In career mode showInfo first shows a career goal panel and stays idle until
 * onTapInfo swaps in the match panel and starts the count. A later tap hands control to
 * GameManager or to batsman selection, while updateGameScore and setTiming refresh in-match
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudLayer : MonoBehaviour {
	private int currentScore;
	private int currentWickets;
	/// <summary>
	/// Seconds between animation steps; with 0.1 a 150-run total takes about 15 seconds to count
	/// up.
	/// </summary>
	public float updateOffSet = 0.1f;
	private float updateTime;


	public GameObject infoObj;
	public GameObject career_infoObj;
	public Text infoTextLabel;
	public Text opponentTeamNameLabel;
	public Text opponentScoreLabel;
	public Text userTeamNameLabel;
	public Text userTeamScoreLabel;
	public Text userScoreLabel;
	public GameObject tapToContinue;

	public Text career_infoTextLabel;
		
	private string opponentTeam;

	public Text timingInfo;
	public Text needToWinInfo;

	/// <summary>
	/// Cached in Awake and fetched again in showInfo, so the count uses the values current when the
	/// panel opens.
	/// </summary>
	GameManager.TeamStatus opponentTeamStats;
	GameManager.TeamStatus userTeamStats;

	/// <summary>
	/// setInfoState only ever moves this forward through the sequence or back to idle; showInfo and
	/// onTapInfo restart it at the opponent score.
	/// </summary>
	public InfoState currentState;
	public enum InfoState {
		INFO_IDLE,
		INFO_OPPONENT_SCORE,
		INFO_USER_TEAM_SCORE,
		INFO_USER_SCORE,
		INTO_TAP_TO_CONTINUE
	}

	void Awake() {
		opponentTeamStats = GameManager.getInstance().getOpponentTeamStatus ();
		userTeamStats = GameManager.getInstance ().getUserTeamStatus ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (currentState) {
		case InfoState.INFO_IDLE:
			break;
		case InfoState.INFO_OPPONENT_SCORE:
			// One step per elapsed updateOffSet: the shown count rises by one run each time.
			if (updateTime > updateOffSet) {
				currentScore ++;
				int runsScored = opponentTeamStats.runsScored;
				opponentScoreLabel.text = "" + currentScore + "/" + opponentTeamStats.wicketsFallen;
				// Once the count passes the opponent total it is clamped and shown. currentScore
				// is then zeroed so the user team count starts from nothing, and that label is
				// revealed.
				if (currentScore > runsScored) {
					currentScore = runsScored;
					opponentScoreLabel.text = "" + currentScore + "/" +  opponentTeamStats.wicketsFallen;

					currentScore = 0;
					setInfoState (InfoState.INFO_USER_TEAM_SCORE);
					userTeamScoreLabel.gameObject.SetActive (true);
					GameManager.getInstance ().setSoundVolume (0.5f);
				}
				resetUpdateTime ();
			}
			break;
		case InfoState.INFO_USER_TEAM_SCORE:
			if (updateTime > updateOffSet) {
				currentScore ++;
				// The label is written after the clamp, so the final frame shows exactly
				// runsScored before moving on.
				if (currentScore > userTeamStats.runsScored) {
					currentScore = userTeamStats.runsScored;
					setInfoState (InfoState.INFO_USER_SCORE);
					tapToContinue.gameObject.SetActive (false);

				}
				userTeamScoreLabel.text = "" + currentScore + "/" + GameManager.getInstance ().userTeamStatus.wicketsFallen  ;
				resetUpdateTime ();
			}
			break;
		case InfoState.INFO_USER_SCORE:
			// A single delay step, then the target line appears.
			if (updateTime > updateOffSet) {
				
				userScoreLabel.gameObject.SetActive (true);
				setInfoState (InfoState.INTO_TAP_TO_CONTINUE);
				resetUpdateTime ();
			}
			break;
		case InfoState.INTO_TAP_TO_CONTINUE:
			// Last step: shows the tap prompt, goes idle and stops this object's AudioSource,
			// which showInfo started.
			if (updateTime > updateOffSet) {
				tapToContinue.gameObject.SetActive (true);
					setInfoState (InfoState.INFO_IDLE);
				GetComponent<AudioSource> ().Stop ();
			}
			break;
		}
		// The timer keeps accumulating in every state, including idle. showInfo does not reset it,
		// so the first counting step can fire on the very next frame.
		updateTime += Time.deltaTime;
	
	}

	public void showInfo() {
		opponentTeamStats = GameManager.getInstance ().getOpponentTeamStatus ();
		userTeamStats = GameManager.getInstance ().getUserTeamStatus ();

		gameObject.SetActive (true);
		infoObj.SetActive (true);
		opponentTeam = GameManager.getInstance().getOpponentTeamName ();
		infoTextLabel.text = GameManager.getInstance().getUserTeamName() + " Vs " + opponentTeam;
		opponentTeamNameLabel.text = opponentTeam;
		// The opponent label first shows the target minus one. The first counting step in Update
		// then overwrites it starting from 1.
		int opponentTeamScore = GameManager.getInstance ().getUserTeamStatus ().targetScore  - 1;
		opponentScoreLabel.text = " " + opponentTeamScore + "/" + GameManager.getInstance ().getOpponentTeamStatus ().wicketsFallen;
		userTeamScoreLabel.text = "" + GameManager.getInstance ().getUserTeamStatus ().runsScored + "/" + GameManager.getInstance ().userTeamStatus.wicketsFallen;
		// Runs still needed come from target minus runs scored, e.g. target 120 with 30 scored
		// gives "Hit 90 Runs".
		userScoreLabel.text = "Hit " + (GameManager.getInstance().getUserTeamStatus().targetScore - GameManager.getInstance().getUserTeamStatus().runsScored) +  " Runs In" + GameManager.getInstance ().userTeamStatus.remainingBalls + " Balls To Make Your Team Win";
		tapToContinue.SetActive (false);

		userTeamScoreLabel.gameObject.SetActive (false);
		userScoreLabel.gameObject.SetActive (false);
		// Career mode overrides this to idle below, so there the count waits for the first tap.
		setInfoState (InfoState.INFO_OPPONENT_SCORE);
		GetComponent<AudioSource> ().Play ();
		GameManager.getInstance ().setSoundVolume (0.1f);
		GameManager.getInstance ().playSounds ();

		currentScore = 0;
		currentWickets = 0;

		if (GameManager.getInstance().getGameMode() == GameManager.GameModes.CAREER) {
			career_infoObj.SetActive (true);
			infoObj.SetActive (false);
			setInfoState (InfoState.INFO_IDLE);

			int totalMatchesPlayed = GameManager.getInstance ().getTotalMatchesPlayed ();
			// On the first career match the goal grows from 50 by 50*(stage/10+1) for each
			// completed stage, using integer division. For example, 3 stages give 50+50+50+50 =
			// 200, and stage 10 adds 100. With zero completed stages the goal stays 50.
			if (totalMatchesPlayed == 0) {
				int completedStages = GameManager.getInstance ()._rmsManager.userCareerData.completedStages;
				int totalScore = 50;
				bool loop = false;
				int ii = 0;
				do {
					if (ii < completedStages) {
						loop = true;
						ii ++;
						totalScore += 50 * (ii / 10 + 1);
					} else {
						loop = false;
					}
				} while (loop);
				career_infoTextLabel.text = "Reach " + totalScore + " Runs In 5 Matches";
			} else {
				// Later matches show a 1-based match number.
				career_infoTextLabel.text = "Match " + (GameManager.getInstance ().getTotalMatchesPlayed () + 1);
			}
		} else {
			career_infoObj.SetActive (false);
			// Enables the component so Update drives the animation in non-career modes.
			this.enabled = true;
		}
	}

	public void updateGameScore(GameManager.TeamStatus userTeamStatus) {
		// The line appears only when fewer than 10 runs remain. For example, target 150 with 143
		// scored shows "Need 7 in ..."; zero or negative values also pass this test.
		int runsNeedToWin = userTeamStatus.targetScore - userTeamStatus.runsScored;

		if (runsNeedToWin < 10) {
			needToWinInfo.text = "Need " + runsNeedToWin + " in " + userTeamStatus.remainingBalls + " Balls";

			needToWinInfo.gameObject.SetActive (true);
		} else {
			needToWinInfo.gameObject.SetActive (false);

		}

	}

	/// <summary>
	/// In career mode the first tap, while the career panel is visible, switches to the match panel
	/// and restarts the count, and the next tap starts the game. Legend batting starts at once, and
	/// every other mode opens batsman selection.
	/// </summary>
	public void onTapInfo() {
		infoObj.SetActive (false);
		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.CAREER) {
			if (career_infoObj.activeInHierarchy) {
				career_infoObj.SetActive (false);
				infoObj.SetActive (true);
				currentScore = 0;
				currentWickets = 0;
				setInfoState (InfoState.INFO_OPPONENT_SCORE);
			} else {
				GameManager.getInstance ().startCricketGame ();
			}
		} else if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.LEGEND_BATTING) {
			GameManager.getInstance ().startCricketGame ();
		} else {
			GameManager.getInstance ().GetComponent<UIController> ().batsmanSelectionObj.GetComponent<BatsmanSelection> ().createBatsmanSelection ();			

		}
	}

	private void setInfoState(InfoState state) {
		currentState = state;
	}

	public void setTiming(float timing) {
		timingInfo.text = "" + timing;
	}
	private void resetUpdateTime() {
		updateTime = 0.0f;

	}
	
}
