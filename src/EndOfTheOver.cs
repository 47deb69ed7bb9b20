/*
 * Runs the end-of-over screen. showEndOfTheOver hides the gameplay objects, fills the score labels
 * and loads the ball paths, then Update animates six line renderers, one point per updateOffset
 * seconds. Any touch or mouse release stops the animation and swaps to the data view.
 * onTapToContinue restores the gameplay objects, resets the over state in GameManager and clears
 * the lines. pathIndex holds, per ball, how many points have been drawn so far.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EndOfTheOver : MonoBehaviour {
	public GameObject dataContainer;
	public GameObject hawkEyeContainer;

	public Text battngTeamLabel;
	public Text scoreLabel;
	public Text bowlingTeamLabel;
	public Text overLabel;
	public Text ballByBallStatusLabel;
	public Text needToWinLabelLabel;

	private float updateTime;

	public int[] pathIndex;
	public List<Vector3>[] ballPathPosition;
	public Transform _ballPaths;


	public float updateOffset = 0.5f; // the speed of new ball path thrown

	void Update(){
		if (updateTime > updateOffset) {
			drawBallPath();
			updateTime =0f;
		}
		updateTime += Time.deltaTime;
		if (Input.touchCount > 0) {
			showOverData ();
		}
		if (Input.GetMouseButtonUp(0)) {
			showOverData();
		}
	}

	public void showOverData(){
		enabled = false;
		dataContainer.SetActive (true);
		hawkEyeContainer.SetActive (false);

		// Integer division gives completed overs, so the ad shows when that count is a multiple of
		// three, including zero. For example, 18 balls is 3 overs and shows the ad, while 12 balls
		// is 2 overs and does not.
		if (GameManager.getInstance ().getUserTeamStatus ().ballsPlayed / 6 % 3 == 0) {
			GameManager.getInstance().showInterstitialAd();
		}
	}

	public void drawBallPath(){
		for (int i = 0; i < 6; i ++) {
			// Each path grows by one point per call until its index reaches the path's last index.
			// numPositions is raised before SetPosition because a LineRenderer only accepts
			// indices below its position count.
			if(pathIndex[i] < ballPathPosition[i].Count - 1){
				_ballPaths.GetChild(i).GetComponent<LineRenderer>().numPositions = pathIndex[i] + 1;
				_ballPaths.GetChild(i).GetComponent<LineRenderer>().SetPosition(pathIndex[i],ballPathPosition[i][pathIndex[i]]);
				pathIndex[i]++;
			}
		}
	}

	#region PUBLIC METHODS

	public void showEndOfTheOver(){
		dataContainer.SetActive (false);
		hawkEyeContainer.SetActive (true);
		GameManager.getInstance ().pitchPointer.gameObject.SetActive (false);
		GameManager.getInstance ().batsman.gameObject.SetActive (false);
		GameManager.getInstance ().runIndicators.SetActive (false);
		GameManager.getInstance ()._scoreBar.gameObject.SetActive (false);

		battngTeamLabel.text = GameManager.getInstance ().getUserTeamName ();
		bowlingTeamLabel.text = GameManager.getInstance ().getOpponentTeamName ();

		GameManager.TeamStatus userTeam = GameManager.getInstance ().getUserTeamStatus ();
		GameManager.TeamStatus opponentTeam = GameManager.getInstance ().getOpponentTeamStatus ();
		scoreLabel.text = "" + userTeam.runsScored + "/" + userTeam.wicketsFallen;
		// For example, 14 balls reads as 2.2 Ovrs.
		overLabel.text = "" + userTeam.ballsPlayed / 6 + "." + userTeam.ballsPlayed % 6 + " Ovrs";


		List<int> ballByBallStatus = GameManager.getInstance ().getBallByBallStatus ();
		string ballbyBallStr = "This Over : ";
		foreach(int i in ballByBallStatus){
			// -1 marks a wicket, so a status of 1, -1, 4 reads 'This Over : 1 wk 4 '.
			if(i == -1){
				ballbyBallStr += "wk ";
			}
			else{
				ballbyBallStr += i + " ";
			}
		}
		ballByBallStatusLabel.text = ballbyBallStr;

		needToWinLabelLabel.text = "Need "+(userTeam.targetScore - userTeam.runsScored) + " Runs In " + userTeam.remainingBalls + " Balls To Win";
		gameObject.SetActive (true);
		makeBallsPath ();
		enabled = true;
		updateTime = 0;
		// pathIndex is allocated when it is missing or shorter than six; otherwise its first six
		// entries are zeroed, so each path restarts from its first point.
		if (pathIndex == null) {
			pathIndex = new int[6];
		}
		else {
			if(pathIndex.Length < 6){
				pathIndex = new int[6];
			}
			for (int i = 0; i < 6; i++) {
				pathIndex[i] = 0;
			}
		}
	}

	public void onTapToContinue(){
		GameManager.getInstance ().pitchPointer.gameObject.SetActive (true);
		GameManager.getInstance ().batsman.gameObject.SetActive (true);
		GameManager.getInstance ().runIndicators.SetActive (true);
		GameManager.getInstance ()._scoreBar.gameObject.SetActive (true);
		gameObject.SetActive (false);
		GameManager.getInstance ().resetGameManager ();
		GameManager.getInstance ().resetBallByBallStatus ();
		GameManager.getInstance ().ball.onOverCompleted ();
		// Clears all six lines so the next over's paths start empty.
		for (int i = 0; i < 6; i ++) {
			_ballPaths.GetChild(i).GetComponent<LineRenderer>().numPositions = 0;
		}
	}
	
	private void makeBallsPath(){
		ballPathPosition = GameManager.getInstance ().ball.getBallPath ();
	}
	#endregion
}
