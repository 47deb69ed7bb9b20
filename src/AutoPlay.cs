/*
 * Shows the summary panel for a simulated innings: both team names, the opponent's runs and
 * wickets, and the user's score worked out from the target. Tapping the panel hides it and opens
 * the match result.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoPlay : MonoBehaviour {
	
	public Text infoTextLabel;
	public Text opponentScoreLabel;
	public Text userTeamScoreLabel;
	public GameObject tapToContinue;

	public void updateScore(GameManager.TeamStatus teamStatus){
		userTeamScoreLabel.text = ("Your Team " + teamStatus.runsScored + "/" + teamStatus.wicketsFallen);
	}

	public void showAutoPlayInfo(){
		gameObject.SetActive (true);
		MatchMaker matchMaker = GameManager.getInstance().GetComponent<MatchMaker> ();
		string opponentTeamName = ("" + matchMaker.getTeamName(matchMaker.opponentTeam));

		infoTextLabel.text = ("You Vs " + opponentTeamName);

		int totalScore = matchMaker.getOpponentTeamInfo ().runsScored;
		opponentScoreLabel.text = (opponentTeamName + " " + totalScore + "/"+matchMaker.getOpponentTeamInfo().wicketsFallen);

		// The user's runs are derived rather than read: opponent total 150 with a target of 40
		// shows 150 + 1 - 40 = 111.
		int userRuns = totalScore + 1 - matchMaker.getUserTargetScore ();
		userTeamScoreLabel.text = ("Your Team " + (userRuns) + "/" + GameManager.getInstance().userTeamStatus.wicketsFallen);
		tapToContinue.SetActive (false);
	}

	public void onInningsCompleted(){
		showAutoPlayInfo ();
		// showAutoPlayInfo hides the tap prompt, so it must be switched back on after that call.
		tapToContinue.SetActive (true);
	}

	public void onTapInfo(){
		gameObject.SetActive (false);
		GameManager.getInstance().GetComponent<UIController>().matchCompletedObj.showMatchResult();
	}
}
