/*
 * Shows the result of a challenge match: success when the runs scored reach the target, which
 * offers the next button, or otherwise failure with only the return button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeComplete : MonoBehaviour {

	public Text challengeHeading;
	public Text yourScore;
	public Text targetScore;

	public GameObject returnBtn;
	public GameObject chanceBtn;
	public GameObject nextBtn;

	public void setChallengeComplete(int targetRuns , int runsScored){
		yourScore.text = "" + runsScored;
		targetScore.text = "" + targetRuns;
		// Scoring exactly the target counts as success.
		if (targetRuns <= runsScored) {
			challengeHeading.text = "Challenge Success";
			nextBtn.SetActive(true);
			chanceBtn.SetActive(false);
			returnBtn.SetActive(false);
		}
		else{
			challengeHeading.text = "Challenge Failed";
			nextBtn.SetActive(false);
			chanceBtn.SetActive(false);
			returnBtn.SetActive(true);
		}
	}

	public void showChallengeComplete(){
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Continues to the next match without touching the saved career data.
	/// </summary>
	public void onNextBtn(){
		gameObject.SetActive (false);
		GameManager.getInstance ().setIsChallengeCompleted (false);
		GameManager.getInstance ().GetComponent<UIController>().startNextMatch ();
	}
	/// <summary>
	/// Rolls the career run total back to its checkpoint and saves it before clearing the
	/// completion flag and starting the next match.
	/// </summary>
	public void onReturnBtn(){
		gameObject.SetActive (false);
		GameManager.getInstance()._rmsManager.userCareerData.runsScored = GameManager.getInstance()._rmsManager.userCareerData.checkPointRuns;
		GameManager.getInstance()._rmsManager.saveUserCareerData ();
		GameManager.getInstance ().setIsChallengeCompleted (false);
		GameManager.getInstance ().GetComponent<UIController>().startNextMatch ();
	}

	public void onChanceBtn(){
	}
}
