/*
 * Tracks the current innings score against the player's saved records, raising popups through
 * AchievementPopups as milestones are passed. onRunsScored counts each call as one ball faced and
 * adds its runs to the career totals. onMatchCompleted folds the innings into the totals, clears
 * the per-innings flags and score, and saves the records through RmsManager. Awake loads the
 * records and works out the next thousand-run career milestone.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	public AchievementPopups _popUpObj;
	private int currentScore;

	#region USER_ACHIEVEMENTS

	[System.Serializable]
	public class UserAchievmentData{
		public int bestScore;
		public int total_50s;
		public int total_100s;
		public int fastest_50;
		public int fastest_100;
		public int total_runs_scored;
		public int total_balls_faced;
		public int total_matches;
		public int total_wins;
		public int total_losts;
	}
	public UserAchievmentData userRecords;
	
	private bool isBestScoreShown;
	private bool is_50_ScoreShown;
	private bool is_100_ScoreShown;
	private bool is_achievment_score_shown;
	/// <summary>
	/// Career-run milestone that the next 'Congratulations' popup waits for; it is a multiple of
	/// 1000 after loading and moves up 1000 each time it fires.
	/// </summary>
	private int nextAchievementScore;

	private string rmsFileName = "achievement_file";

	#endregion

	// Use this for initialization
	void Awake () {
		loadUserData ();
	}

	public void onRunsScored(int runs){
		currentScore += runs;

		// Only one branch of this chain runs per call, so a ball that passes 50 skips the 100,
		// best-score and milestone checks for that ball. The 100 branch can only be taken once the
		// 50 popup has been shown.
		if (currentScore >= 50 && !is_50_ScoreShown) {
			//50
			if(userRecords.total_50s < 1){
				_popUpObj.showMediumPopup("First ODI 50",string.Empty);
			}
			else{
				// total_50s still holds the count from before this innings, because it is only
				// raised in onMatchCompleted.
				_popUpObj.showMediumPopup("50 Runs", "Total 50's : " + userRecords.total_50s);
			}
			is_50_ScoreShown = true;
		}
		else if (currentScore >= 100 && !is_100_ScoreShown) {
			//100
			if(userRecords.total_100s < 1){
				_popUpObj.showMediumPopup("First ODI 100",string.Empty);
			}
			else{
				_popUpObj.showMediumPopup("100 Runs", "Total 100's : " + userRecords.total_100s);
			}
			is_100_ScoreShown = true;
		}
		else if(currentScore > 10 && currentScore >= userRecords.bestScore){
			//Best Score
			if(!isBestScoreShown){
				_popUpObj.showShortPopup("Best Score : " + currentScore);
				isBestScoreShown = true;
			}
			userRecords.bestScore = currentScore;
		}
		else if(userRecords.total_runs_scored > nextAchievementScore){
			//achievement runs
			_popUpObj.showMediumPopup("Congratulations",""+userRecords.total_runs_scored + " runs");
			nextAchievementScore += 1000;
		}
		userRecords.total_balls_faced++;
		userRecords.total_runs_scored += runs;
	}

	public void onMatchCompleted(bool isUserwon){
		// A hundred is counted only as a 100, never also as a 50.
		if (currentScore >= 100) {
			userRecords.total_100s++;
		}
		else if (currentScore >= 50) {
			userRecords.total_50s++;
		}
		if (currentScore > userRecords.bestScore) {
			userRecords.bestScore = currentScore;
		}
		if (isUserwon) {
			userRecords.total_wins++;
		}
		else{
			userRecords.total_losts++;
		}
		userRecords.total_matches ++;

		is_100_ScoreShown = false;
		is_50_ScoreShown = false;
		isBestScoreShown = false;
		currentScore = 0;
		RmsManager.SaveData (rmsFileName, userRecords);
	}

	#region LOAD/SAVE USER DATA

	public void loadUserData(){
		userRecords = (UserAchievmentData) RmsManager.loadUserGameData (rmsFileName);
		if (userRecords == null) {
			userRecords = new UserAchievmentData();
			nextAchievementScore = 1000;
		}
		else{
			// Integer division rounds down to the completed thousands, so 2350 runs gives 2 and a
			// next milestone of 3000.
			int mul = userRecords.total_runs_scored / 1000;
			nextAchievementScore = mul * 1000 + 1000;
		}
	}

	#endregion
}
