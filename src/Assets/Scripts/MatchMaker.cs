/*
 * Builds a random match against one of the unlocked opponents and pushes it into GameManager
 * through setMatchStatus. The opponent's position in availableTeams picks the team and also scales
 * its random total between the configured score ranges. The user's target is a random share of a
 * playable score capped by saved progress, and the balls allowed come from a random run rate.
 * RmsManager is read from the same GameObject, so both components must sit on one object. The
 * getters return the values from the last makeAMatch call.
 */
using UnityEngine;

public class MatchMaker : MonoBehaviour {

	[HideInInspector]public CricketTeam opponentTeam;
	private CricketTeamInfo opponentTeamInfo;
	private int userTargetScore;
	private int userRequiredBalls;

	private int stageStartingRuns;
	private int stageCompleteRuns;

	/// <summary>
	/// This array's order, not the enum's, sets difficulty: index 0 gets the lowest score range. It
	/// holds 15 teams, which is what the clamp to 14 relies on.
	/// </summary>
	private CricketTeam[] availableTeams = {CricketTeam.CANADA, CricketTeam.IRELAND, CricketTeam.NETHERLANDS, 
		CricketTeam.KENYA, CricketTeam.ZIMBABWE, CricketTeam.AFGHANISTHAN, CricketTeam.WEST_INDIES, CricketTeam.PAKISTAN,
		CricketTeam.BANGLADESH, CricketTeam.SRILANKA, CricketTeam.ENGLAND, CricketTeam.INDIA,
		CricketTeam.NEWZEALAND, CricketTeam.SOUTH_AFRICA, CricketTeam.AUSTRALIA
	};
		

	/// <summary>
	/// TOTAL_TEAMS and YOUR_TEAM are not in availableTeams; YOUR_TEAM names the user's side.
	/// </summary>
	public enum CricketTeam  {
		CANADA,
		IRELAND,
		NETHERLANDS,
		AFGHANISTHAN,
		KENYA,
		ZIMBABWE,
		WEST_INDIES,
		PAKISTAN,
		BANGLADESH,
		SRILANKA,
		ENGLAND,
		INDIA,
		NEWZEALAND,
		SOUTH_AFRICA,
		AUSTRALIA,
		TOTAL_TEAMS,
		YOUR_TEAM
	}

	/// <summary>
	/// Bounds of the opponent's run range, interpolated by team index: minimum runs go from 100 to
	/// 250 and maximum runs from 150 to 350.
	/// </summary>
	public int minScoreMinTeam = 100;
	public int minScoreMaxTeam = 250;
	public int maxScoreMinTeam = 150;
	public int maxScoreMaxTeam = 350;
	public struct CricketTeamInfo {
		public CricketTeam teamId;
		public string teamName;
		public string shortName;
		public int runsScored;
		public int wicketsFallen;
		public int ballsPlayed;

	}
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void makeAMatch() {
		RmsManager.UserData userGameData = GetComponent<RmsManager> ().userGameData;
		// Integer Random.Range excludes the upper bound, so only the first opponentsUnlocked teams
		// can appear. A new save unlocks 4.
		int opponentIndex = Random.Range (0, userGameData.opponentsUnlocked);
		opponentIndex = Mathf.Min (opponentIndex, 14);
		opponentTeam = availableTeams [opponentIndex];

		opponentTeamInfo.teamId = opponentTeam;
		opponentTeamInfo.teamName = "" + opponentTeam;
		opponentTeamInfo.wicketsFallen = 0;

		bool isFirstInning = false;
		if (userGameData.isFirstInningUnlocked) {
			// When unlocked, there is an even chance (0 to 4 out of 0 to 9).
			isFirstInning = Random.Range (0, 10) < 5  ? true : false;
		}

		// Multiplication happens before integer division. For example, index 3 gives 100+450/15 =
		// 130 minimum and 150+600/15 = 190 maximum, so the opponent scores 130 to 189.
		int minRuns = minScoreMinTeam + (opponentIndex * (minScoreMaxTeam - minScoreMinTeam) / availableTeams.Length) ;
		int maxRuns = maxScoreMinTeam + (opponentIndex * (maxScoreMaxTeam - maxScoreMinTeam) / availableTeams.Length) ;
		opponentTeamInfo.runsScored = Random.Range (minRuns, maxRuns);

		int playableScore = Mathf.Min (userGameData.userPlayableScore, opponentTeamInfo.runsScored);

		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.CAREER) {
			// In career mode the playable score ignores saved progress and uses
			// (completedStages/10+1)*10, capped by the opponent total, plus 5. For example, 12
			// stages give 25.
			playableScore = Mathf.Min ((GameManager.getInstance ()._rmsManager.userCareerData.completedStages / 10 + 1) * 10, opponentTeamInfo.runsScored) + 5;
		}
		// The target is an integer in [60% of playable, playable). For example, playable 25 gives
		// 15 to 24.
		userTargetScore = Random.Range ((int)(playableScore * 0.6f), playableScore);

		float targetOversCompletionRate = Random.Range (6f, 20f);
		// The rate is runs per over from 6 to 20, and the result is truncated. For example, target
		// 20 at 10 per over gives 12 balls.
		userRequiredBalls = (int)(userTargetScore / targetOversCompletionRate * 6);

		Debug.Log ("userTargetScore " + userTargetScore + " userRequiredBalls = " + userRequiredBalls + " userGameData.userPlayableScore  = " + userGameData.userPlayableScore);

		GameManager.getInstance ().setOpponentTeamName (""+opponentTeam);
		GameManager.getInstance ().setUserTeamName (getTeamName (CricketTeam.YOUR_TEAM));

		// The batting place is kept within 0 to 9, or 0 to 7 in career mode.
		int userBattingPlace = Mathf.Min (userGameData.userBattingPlace, 9);
		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.CAREER) {
			userBattingPlace = Mathf.Min (userGameData.userBattingPlace , 7);
		}
		userBattingPlace = Mathf.Max (0, userBattingPlace);

		GameManager.getInstance ().setMatchStatus (userRequiredBalls, userTargetScore, opponentTeamInfo.runsScored, userBattingPlace);

	}

	public CricketTeamInfo getOpponentTeamInfo() {
		return opponentTeamInfo;
	}

	public int getUserTargetScore() {
		return userTargetScore;
	}

	public int getUserRequiredBalls() {
		return userRequiredBalls;
	}

	/// <summary>
	/// Maps each team to the tournament id of the same name. Any value without a case, such as
	/// TOTAL_TEAMS, returns INDIA.
	/// </summary>
	public TournamentManager.TournamentTeamIds getTeamName (CricketTeam id) {
		TournamentManager.TournamentTeamIds name = TournamentManager.TournamentTeamIds.INDIA;
		switch (id) {
		case CricketTeam.AFGHANISTHAN:
			name = TournamentManager.TournamentTeamIds.AFGHANISTHAN;
			break;
		case CricketTeam.AUSTRALIA:
			name = TournamentManager.TournamentTeamIds.AUSTRALIA;
			break;
		case CricketTeam.BANGLADESH:
			name = TournamentManager.TournamentTeamIds.BANGLADESH;
			break;
		case CricketTeam.CANADA:
			name = TournamentManager.TournamentTeamIds.CANADA;
			break;
		case CricketTeam.ENGLAND:
			name = TournamentManager.TournamentTeamIds.ENGLAND;
			break;
		case CricketTeam.INDIA:
			name = TournamentManager.TournamentTeamIds.INDIA;
			break;
		case CricketTeam.IRELAND:
			name = TournamentManager.TournamentTeamIds.IRELAND ;
			break;
		case CricketTeam.KENYA:
			name = TournamentManager.TournamentTeamIds.KENYA;
			break;
		case CricketTeam.NETHERLANDS:
			name = TournamentManager.TournamentTeamIds.NETHERLANDS;
			break;
		case CricketTeam.NEWZEALAND:
			name = TournamentManager.TournamentTeamIds.NEWZEALAND;
			break;
		case CricketTeam.PAKISTAN:
			name = TournamentManager.TournamentTeamIds.PAKISTAN;
			break;
		case CricketTeam.SOUTH_AFRICA:
			name = TournamentManager.TournamentTeamIds.SOUTH_AFRICA;
			break;
		case CricketTeam.SRILANKA:
			name = TournamentManager.TournamentTeamIds.SRILANKA;
			break;
		case CricketTeam.WEST_INDIES:
			name = TournamentManager.TournamentTeamIds.WEST_INDIES;
			break;
		case CricketTeam.ZIMBABWE:
			name = TournamentManager.TournamentTeamIds.ZIMBABWE;
			break;
		case CricketTeam.YOUR_TEAM:
			name = TournamentManager.TournamentTeamIds.YOUR_TEAM;
			break;
		}
		return name;
	}
}
