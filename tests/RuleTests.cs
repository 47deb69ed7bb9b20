/*
 * Checks the game's rules by driving its real classes, starting from the opening scene that the
 * Game helper sets up. Each fact builds its own Game in a using statement. It then either plays UI
 * steps through game.play, such as "click Info", or sets fields on game.manager and its stores
 * directly before calling the same update methods the game calls. Facts that call game.launch read
 * the state back afterwards, so they check what was saved as well as the rules during play. The
 * helper loseFiveMatches ends five matches in a row by running out the balls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Xunit;
using Ids = TournamentManager.TournamentTeamIds;

/// <summary>The rules that play rests on, through the game's own classes in the scene of the start.</summary>
public class RuleTests
{
	[Fact]
	public void theChaseComesFromTheUnlockedOpponentsThePlayableScoreAndTheBattingPlace ()
	{
		using Game game = new Game ();
		MatchMaker maker = game.part<MatchMaker> ();
		// The batting place is set once before the loop, and each pass alternates the two modes on
		// the same maker, so every legend chase and career chase starts from this same stored
		// data.
		game.manager._rmsManager.userGameData.userBattingPlace = 12;
		for (int i = 0; i < 20; i++) {
			game.manager.setGameMode (GameManager.GameModes.LEGEND_BATTING);
			maker.makeAMatch ();
			GameManager.TeamStatus user = game.manager.userTeamStatus;
			int needed = maker.getUserTargetScore ();
			Assert.InRange (needed, 7, 11);
			Assert.Contains (maker.opponentTeam, new[] { MatchMaker.CricketTeam.CANADA, MatchMaker.CricketTeam.IRELAND,
				MatchMaker.CricketTeam.NETHERLANDS, MatchMaker.CricketTeam.KENYA });
			Assert.Equal (needed, user.targetScore - user.runsScored);
			// The target is the opponent's score plus one, so the chase still needed equals
			// opponent runs plus one minus the user's runs.
			Assert.Equal (maker.getOpponentTeamInfo ().runsScored + 1, user.targetScore);
			// The lower bound uses integer division: needed 7 gives 21/10 = 2, so 2 to 7 balls
			// remain; needed 11 gives 33/10 = 3, so 3 to 11 balls remain.
			Assert.InRange (user.remainingBalls, needed * 3 / 10, needed);
			Assert.Equal (9, user.wicketsFallen);

			game.manager.setGameMode (GameManager.GameModes.CAREER);
			maker.makeAMatch ();
			Assert.InRange (maker.getUserTargetScore (), 9, 14);
			Assert.Equal (7, game.manager.userTeamStatus.wicketsFallen);
		}
		game.manager.setGameMode (GameManager.GameModes.LEGEND_BATTING);
		// With 15 opponents unlocked, the highest of 100 random opponent scores must pass 300 but
		// stay below maxScoreMaxTeam.
		game.manager._rmsManager.userGameData.opponentsUnlocked = 15;
		int most = 0;
		for (int i = 0; i < 100; i++) {
			maker.makeAMatch ();
			most = System.Math.Max (most, maker.getOpponentTeamInfo ().runsScored);
		}
		Assert.InRange (most, 301, maker.maxScoreMaxTeam - 1);
	}

	[Fact]
	public void winsRaiseThePlayableScoreAndEveryThirdStraightWinUnlocksAnOpponent ()
	{
		using Game game = new Game ();
		game.manager.setGameMode (GameManager.GameModes.LEGEND_BATTING);
		for (int match = 0; match < 8; match++) {
			// Every match restarts from the same status; one extra run then wins it, or zero
			// remaining balls loses it in match 1, which breaks the run of wins.
			game.manager.setMatchStatus (10, 1, 100, 0);
			if (match == 1) {
				game.manager.userTeamStatus.remainingBalls = 0;
			} else {
				game.manager.userTeamStatus.runsScored++;
			}
			game.manager.updateInningStatus ();
			Assert.Equal (match == 1 ? GameManager.MatchStatus.MATCH_STATUS_USER_LOST : GameManager.MatchStatus.MATCH_STATUS_USER_WON,
				game.manager.userTeamStatus.matchStatus);
			if (match == 3) {
				// The assertion holds after four matches: wins in matches 0, 2 and 3 and a loss in
				// match 1.
				Assert.Equal (4, game.manager._rmsManager.userGameData.opponentsUnlocked);
			}
		}
		Assert.Equal ("You Won", game.text ("Canvas/MatchResult/Won"));
		// After the relaunch the fields are read back from userGameData, so the values below come
		// from what seven wins and one loss left in storage.
		game.launch ();
		RmsManager.UserData saved = game.manager._rmsManager.userGameData;
		Assert.Equal (19, saved.userPlayableScore);
		Assert.Equal (6, saved.opponentsUnlocked);
		Assert.Equal (9, saved.userBattingPlace);
	}

	[Fact]
	public void anIplMatchIsLostWhenTheBallsOrTheWicketsRunOutAndTheOpponentWinsIt ()
	{
		using Game game = new Game ();
		TournamentManager tournament = game.part<TournamentManager> ();
		game.play ("click Info", "click IPL", "click Play");
		// Branch 0 loses by balls and branch 1 by ten wickets. In both, the opponent is recorded
		// as winner at the index just played and the index moves on; "click Next" leads to the
		// next match.
		for (int branch = 0; branch < 2; branch++) {
			int played = tournament.getCurrentMatchIndex ();
			Ids opponent = tournament.getOpponentTeam ();
			if (branch == 0) {
				game.manager.userTeamStatus.remainingBalls = 0;
			} else {
				game.manager.userTeamStatus.wicketsFallen = 10;
			}
			game.manager.updateInningStatus ();
			Assert.Equal ("You Lost", game.text ("Canvas/MatchResult/Lost"));
			Assert.Equal (opponent, tournament.getTournamentMatchWinners () [played]);
			Assert.True (tournament.getCurrentMatchIndex () > played);
			game.play ("click Next");
		}
	}

	[Fact]
	public void everyThirdOverShowsAnInterstitialAndAWicketOnTheLastBallAsksForABatsman ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startIplMatch ();
		// With ballsPlayed at 17, the next ball is the 18th, which ends the third over (18 / 6 =
		// 3), so the over summary reads "3.0 Ovrs" and the tap shows the interstitial.
		game.manager.userTeamStatus.ballsPlayed = 17;
		game.bat (0);
		Assert.Contains ("Interstitial ad", game.play ("tap"));
		Assert.Equal ("3.0 Ovrs", game.text ("Canvas/EndOfTheOver/Data/Overs"));
		game.play ("click Continue");
		// Ball 24 would end the fourth over, but bat(null) takes a wicket there. The batsman
		// selection opens instead of the over summary, and the ball history and first ball path
		// are already empty.
		game.manager.userTeamStatus.ballsPlayed = 23;
		string striker = game.text ("Canvas/Scorebar/BatsmanInfo/Name");
		game.bat (null);
		Assert.Null (game.text ("Canvas/EndOfTheOver/Data/Overs"));
		Assert.Equal ("Rohit Sharma", game.text ("Canvas/BatsmanSelection/Rows/Batsman3/Name"));
		Assert.Empty (game.manager.getBallByBallStatus ());
		Assert.Empty (game.manager.ball.getBallPath () [0]);
		game.play ("click Batsman3", "click Select");
		// The chosen batsman is not on strike at once; the scorebar shows someone other than both
		// the out striker and the new batsman.
		string nonStriker = game.text ("Canvas/Scorebar/BatsmanInfo/Name");
		Assert.NotEqual (striker, nonStriker);
		Assert.NotEqual ("Rohit Sharma", nonStriker);
		// Ball 30 ends the fifth over, and after Continue the newly chosen batsman is on strike.
		game.manager.userTeamStatus.ballsPlayed = 29;
		game.bat (0);
		game.play ("tap", "click Continue");
		Assert.Equal ("Rohit Sharma", game.text ("Canvas/Scorebar/BatsmanInfo/Name"));
	}

	[Fact]
	public void theLeagueIsRankedByPointsFillsThePlayoffsAndResumes ()
	{
		using Game game = new Game (2);
		TournamentManager tournament = game.part<TournamentManager> ();
		game.play ("click Info", "click IPL", "click Play");
		// The user's team wins every league match up to index 56; each call records one result and
		// moves the index on.
		while (tournament.getCurrentMatchIndex () < 56) {
			tournament.setUserMatchWinner (true, 160, 120, 150, 120);
		}
		List<Ids> winners = tournament.getTournamentMatchWinners ();
		// Teams are ranked by their win count over the first 56 results. The asserts expect the
		// first playoff pairing to be ranks 1 and 2 and the second to be ranks 3 and 4.
		Ids[] ranked = Scene.iplTeams.OrderByDescending (team => winners.Take (56).Count (winner => winner == team)).ToArray ();
		TournamentSchedule.MatchSchedule[] schedule = tournament.getTournamentSchedule ().schedule;
		Assert.Equal (Ids.MUMBAI, ranked [0]);
		Assert.Equal (new[] { ranked [0], ranked [1] }, new[] { schedule [56].team1, schedule [56].team2 });
		Assert.Equal (new[] { ranked [2], ranked [3] }, new[] { schedule [57].team1, schedule [57].team2 });

		// One user loss at index 56 leaves the index at 58. Match 58 pairs MUMBAI with the winner
		// of 57, and match 59 opens with the second-ranked team.
		tournament.setUserMatchWinner (false, 150, 120, 140, 120);
		Assert.Equal (58, tournament.getCurrentMatchIndex ());
		Assert.Equal (new[] { Ids.MUMBAI, winners [57] }, new[] { schedule [58].team1, schedule [58].team2 });
		Assert.Equal (ranked [1], schedule [59].team1);
		TournamentSchedule.MatchSchedule[] playoffs = schedule.Skip (56).ToArray ();

		// After a relaunch, the playoff pairings, index, winners and opponent must match what was
		// held before.
		game.launch ();
		tournament = game.part<TournamentManager> ();
		schedule = tournament.getTournamentSchedule ().schedule;
		Assert.Equal (playoffs, schedule.Skip (56));
		Assert.Equal (58, tournament.getCurrentMatchIndex ());
		Assert.Equal (winners, tournament.getTournamentMatchWinners ());
		Assert.Equal (new[] { Ids.MUMBAI, winners [57] }, new[] { schedule [58].team1, schedule [58].team2 });
		Assert.Equal (winners [57], tournament.getOpponentTeam ());
	}

	[Fact]
	public void aSaveOfATypeTheGameDoesNotSaveIsRefused ()
	{
		using Game game = new Game ();
		// A string list is stored under the achievement file name, and loadUserGameData refuses it
		// with a SerializationException.
		RmsManager.SaveData ("achievement_file", new List<string> { "not a record" });
		Assert.Throws<SerializationException> (() => RmsManager.loadUserGameData ("achievement_file"));
	}

	[Fact]
	public void achievementsPopUpForBestScoresFiftiesHundredsAndEveryThousandRuns ()
	{
		using Game game = new Game ();
		AchievementManager achievements = game.manager._achievementManager;
		AchievementPopups popups = achievements._popUpObj;
		// The first 6 runs show no popup. The second 6 brings the score to 12 and shows the best
		// score, and 38 more reach 50 for the first fifty.
		achievements.onRunsScored (6);
		Assert.False (popups.gameObject.activeSelf);
		achievements.onRunsScored (6);
		Assert.Equal ("Best Score : 12", popups.shortPopupLabel.text);
		achievements.onRunsScored (38);
		Assert.Equal ("First ODI 50", popups.mediumPopupLabel.text);
		achievements.onMatchCompleted (true);

		// Reloading reads back the records written when the match completed: one fifty, best score
		// 50 and one win.
		achievements.loadUserData ();
		Assert.Equal (1, achievements.userRecords.total_50s);
		Assert.Equal (50, achievements.userRecords.bestScore);
		Assert.Equal (1, achievements.userRecords.total_wins);
		achievements.onRunsScored (50);
		Assert.Equal ("50 Runs", popups.mediumPopupLabel.text);
		Assert.Equal ("Total 50's : 1", popups.mediumPopupDesc.text);
		achievements.onRunsScored (50);
		Assert.Equal ("First ODI 100", popups.mediumPopupLabel.text);
		achievements.onMatchCompleted (false);
		Assert.Equal (1, achievements.userRecords.total_100s);
		Assert.Equal (1, achievements.userRecords.total_losts);
		// The run total is set directly past a thousand; the next single run shows the
		// congratulation popup with "1001 runs".
		achievements.userRecords.total_runs_scored = 1001;
		achievements.onRunsScored (1);
		Assert.Equal ("Congratulations", popups.mediumPopupLabel.text);
		Assert.Equal ("1001 runs", popups.mediumPopupDesc.text);
	}

	[Fact]
	public void careerStagesAskForMoreRunsAndAFailedChallengeReturnsToTheCheckpoint ()
	{
		using Game game = new Game ();
		// The career save is written before Career mode opens: ten stages done, 560 runs and a
		// checkpoint of 550, which gives a target of 600.
		RmsManager.UserCareerData career = new RmsManager.UserCareerData ();
		career.completedStages = 10;
		career.runsScored = 560;
		career.checkPointRuns = 550;
		RmsManager.SaveData ("user_career_data", career);
		game.play ("click Info", "click Career");
		Assert.Equal ("Reach 600 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
		loseFiveMatches (game);
		Assert.Equal ("Challenge Failed", game.text ("Canvas/ChallengeComplete/Heading"));
		Assert.Equal ("600", game.text ("Canvas/ChallengeComplete/TargetScore"));
		Assert.Contains ("Return", game.buttons ());
		Assert.DoesNotContain ("Next", game.buttons ());
		game.play ("click Return");
		Assert.Equal ("Reach 600 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
		// A failed challenge resets the saved runs to the 550 checkpoint instead of keeping 560.
		Assert.Equal (550, ((RmsManager.UserCareerData)RmsManager.loadUserGameData ("user_career_data")).runsScored);

		// With 600 runs the stage succeeds even after five losses, which shows the challenge is
		// judged on runs and not on results.
		game.manager._rmsManager.userCareerData.runsScored = 600;
		loseFiveMatches (game);
		Assert.Equal ("Challenge Success", game.text ("Canvas/ChallengeComplete/Heading"));
		game.play ("click Next");
		Assert.Equal ("Reach 700 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
		Assert.Equal (11, ((RmsManager.UserCareerData)RmsManager.loadUserGameData ("user_career_data")).completedStages);

		game.play ("click Continue");
		game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
		game.play ("click Continue");
		Scorebar bar = game.part<Scorebar> ();
		Assert.Equal ("600", game.text ("Canvas/Scorebar/CareerProgress/Indicator2/Runs"));
		// Both checks fit a linear fill over 500 runs that starts at 500: (600 - 500) / 500 = 0.2
		// and (950 - 500) / 500 = 0.9.
		Assert.Equal (0.2f, bar.careerFill_img.fillAmount, 3);
		game.manager._rmsManager.userCareerData.runsScored = 950;
		for (int ball = 0; ball < 5; ball++) {
			bar.updateScoreBar ();
		}
		Assert.Equal (0.9f, bar.careerFill_img.fillAmount, 3);
	}

	static void loseFiveMatches (Game game)
	{
		// Each loss needs zero remaining balls before updateInningStatus, and "click Next" moves
		// to the next match before the following pass.
		for (int match = 0; match < 5; match++) {
			game.manager.userTeamStatus.remainingBalls = 0;
			game.manager.updateInningStatus ();
			Assert.Equal ("You Lost", game.text ("Canvas/MatchResult/Lost"));
			game.play ("click Next");
		}
	}

	[Fact]
	public void theBallsHeightAtTheBoundaryGivesOneTwoThreeFourOrSixRuns ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startIplMatch ();
		List<int> runs = new List<int> ();
		// Tap times are in the order expected to give 6, 4, 3, 2 and 1 runs; each result is the
		// change in runsScored across one bat call.
		foreach (float tapAt in new[] { 0, 0.032f, 0.05f, 0.058f, 0.08f }) {
			int before = game.manager.userTeamStatus.runsScored;
			game.bat (tapAt);
			runs.Add (game.manager.userTeamStatus.runsScored - before);
		}
		Assert.Equal (new[] { 6, 4, 3, 2, 1 }, runs);
	}
}
