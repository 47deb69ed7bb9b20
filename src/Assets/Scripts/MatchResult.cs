/*
 * Shows a win or loss panel based on GameManager's user team status; its buttons hide the panel
 * and ask UIController for the next match or the home menu.
 */
using UnityEngine;

public class MatchResult : MonoBehaviour {



	public GameObject matchWinObj;
	public GameObject matchLostObj;


	public void showMatchResult() {
		// Stays false for every status except USER_WON, so all of those show the lost panel.
		bool matchWon = false;
		GameManager.MatchStatus ms = GameManager.getInstance ().userTeamStatus.matchStatus;
		if (ms == GameManager.MatchStatus.MATCH_STATUS_USER_LOST) {
			matchWon = false;
		} else if (ms== GameManager.MatchStatus.MATCH_STATUS_USER_WON) {
			matchWon = true;
		}

		gameObject.SetActive (true);
		matchWinObj.SetActive (matchWon);
		matchLostObj.SetActive (!matchWon);
	}

	public void onNextBtn() {
		gameObject.SetActive (false);
		GameManager.getInstance ().GetComponent<UIController> ().startNextMatch ();
	}
	public void goToHome() {
		gameObject.SetActive (false);
		GameManager.getInstance ().GetComponent<UIController> ().showHomeMenu ();

	}
	

}
