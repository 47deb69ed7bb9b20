/*
 * Draws the in-match scoreboard from GameManager's user team status and shows one random info line
 * on each updateScoreBar call. In career mode it also fills a progress bar whose stage marks are
 * laid out by createScoreUpdateBar. That method must run before updateScoreBar in career mode,
 * because it sizes careerScores and sets the stage thresholds and maxStageFill that the fill math
 * reads. updateCareerInfo then moves to the next stage as career runs pass each threshold, and
 * showScoreBar refreshes the bar and picks a panel by game mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scorebar : MonoBehaviour {

	public Text battingTeamScoreLable;
	public Text oversLable;
	public Text infoLable_1;
	public Text infoLable_2;

	public Text totalScoreLable;
	public Text bestRunsLable;

	public GameObject statsObj;
	public GameObject batsmanInfoObj;
	public Text batsmanInfo_name;

	public int[] careerScores;

	public RectTransform runsBg;
	public Image careerFill_img;

	public Image[] indicators;

	public void updateScoreBar() {
		GameManager.TeamStatus teamStatus = GameManager.getInstance ().userTeamStatus;
		// Substring(0, 3) needs a user team name of at least three characters.
		battingTeamScoreLable.text = GameManager.getInstance ().getUserTeamName ().Substring (0, 3) + " " + teamStatus.runsScored + "/" + teamStatus.wicketsFallen;
		// For example, 45 balls shows "Ovrs 7.3".
		oversLable.text = "Ovrs " + teamStatus.ballsPlayed/6 + "." + teamStatus.ballsPlayed % 6;
		infoLable_2.text = "Target " + teamStatus.targetScore;

		totalScoreLable.text =  "RUNS " + GameManager.getInstance ()._achievementManager.userRecords.total_runs_scored;
		bestRunsLable.text =  "BEST " + GameManager.getInstance ()._achievementManager.userRecords.bestScore;


		// An integer range with an exclusive upper bound, so each call picks one of the four
		// cases.
		switch (Random.Range(0, 4)) {
		case 0:
			int runsNeedToWin = teamStatus.targetScore - teamStatus.runsScored ;
			infoLable_1.text = "Need " + runsNeedToWin+ " Runs In " + teamStatus.remainingBalls + " Balls";
			break;
		case 1:
			var ballByBallStatus = GameManager.getInstance ().getBallByBallStatus ();
			string ballByBall = "This Over : ";
			foreach (int score in ballByBallStatus) {
				// A -1 entry marks a wicket ball.
				if (score == -1) {
					ballByBall += "wk ";
				} else {
					ballByBall += "" + score + " ";
				}
			}
			infoLable_1.text = ballByBall ;
			break;
		case 2:
			if (teamStatus.ballsPlayed > 0) {
				// Runs per over, e.g. 45 runs from 30 balls gives 9.00.
				float rr = (float)teamStatus.runsScored / (teamStatus.ballsPlayed ) * 6;
				infoLable_1.text = "RR : " + rr.ToString ("F2");
			} else {
				infoLable_1.text = "RR : 0.0" ;
			}
			break;

		case 3:
			// With no balls left this case leaves the previous text unchanged.
			if (teamStatus.remainingBalls > 0) {
				float requiredRunRate = (float)(teamStatus.targetScore - teamStatus.runsScored) / teamStatus.remainingBalls * 6;
				infoLable_1.text = "Req. RR : " + requiredRunRate.ToString ("F2");
			} 
			break;
		}

		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.CAREER) {
			// The fill is the current mark's position as a fraction of the bar width plus progress
			// within the stage scaled by one stage's share. For example, with 5 marks on a
			// 500-wide bar, mark 1 at x=100 gives 0.2. In a 50 to 100 stage with 75 runs,
			// 25/50*0.2 adds 0.1, for a fill of 0.3.
			int careerRuns = GameManager.getInstance ()._rmsManager.userCareerData.runsScored - currentStageRuns;
			int endingCount = nextStageRuns - currentStageRuns;
			float currentIndicatorFillingPointPos = indicators [currentStageIndex].rectTransform.anchoredPosition.x / runsBg.rect.width ; 
			float fillAmount = currentIndicatorFillingPointPos + ((float)careerRuns/endingCount) * maxStageFill ;  
			careerFill_img.fillAmount = fillAmount;
			updateCareerInfo ();
		}
	}

	float maxStageFill;
	int currentStageIndex;
	int nextStageRuns;
	int currentStageRuns;

	void updateCareerInfo() {
		// The last indicator's stage runs on to the bar's end.
		if (GameManager.getInstance ()._rmsManager.userCareerData.runsScored > nextStageRuns && currentStageIndex < careerScores.Length - 2) {
			currentStageIndex ++;
			currentStageRuns = nextStageRuns;
			nextStageRuns = careerScores [currentStageIndex + 1];
		}
	}

	public void showScoreBar() {

		updateScoreBar ();


		gameObject.SetActive (true);
		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.LEGEND_BATTING) {
			statsObj.SetActive (true);
			batsmanInfoObj.SetActive (false);
			runsBg.gameObject.SetActive (false);
		} else if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.IPL_2017) {
			statsObj.SetActive (false);
			batsmanInfoObj.SetActive (true);
			runsBg.gameObject.SetActive (false);
		} else {
			statsObj.SetActive (false);
			batsmanInfoObj.SetActive (false);
			runsBg.gameObject.SetActive (true);
		}
		
	}

	public void hideScoreBar() {
		Debug.Log("hide ScoreBar");
		gameObject.SetActive (false);
	}

	public void setBatsmanName(string name) {
		batsmanInfo_name.text = name;
	}



	float indicatorsDiffOffset;

	/// <summary>
	/// Walks the same stage schedule as the career goal: the first threshold is 50 and each next
	/// one adds 50*(stage/10+1). For example, 130 career runs pass 50 and then 100, ending with
	/// currentStageRuns 100 and nextStageRuns 150. Runs exactly on a threshold stay in the lower
	/// stage.
	/// </summary>
	public void createScoreUpdateBar() {
		careerScores = new int[indicators.Length];
		currentStageIndex = 0;
		indicatorsDiffOffset = runsBg.rect.width / indicators.Length;
		 

		maxStageFill = 1f / indicators.Length;

		float runsPos = 0;
		int totalStage = 0;
		int totalRuns = GameManager.getInstance ()._rmsManager.userCareerData.runsScored;
		nextStageRuns = 50 ;
		currentStageRuns = 0;
		bool loop = false;
		do {
			if (totalRuns > nextStageRuns) {
				loop = true;
				totalStage ++;
				currentStageRuns = nextStageRuns;
				nextStageRuns += 50 * (totalStage / 10 + 1);
			} else {
				loop = false;
			}
		} while (loop);

		Debug.Log ("score bar completedStages  = " + totalStage + " currentStageRuns = " + currentStageRuns + " nextStageRuns = " + nextStageRuns);
		// The marks are spaced evenly from x=0. Each is labelled from the current stage start
		// using the current stage step, giving 100, 150, 200 and so on in the example above.
		for (int ii = 0; ii < indicators.Length; ii ++) {
			Vector2 pos = indicators [ii].rectTransform.anchoredPosition;
			pos.x = runsPos;
			indicators [ii].rectTransform.anchoredPosition = pos;
			runsPos +=  indicatorsDiffOffset;
			careerScores[ii] =  currentStageRuns + 50 * (totalStage / 10 + 1) * ii;
			// Each indicator must have a Text component on its first child.
			indicators [ii].transform.GetChild (0).GetComponent<Text> ().text = "" + careerScores[ii];
		}
	}

}
