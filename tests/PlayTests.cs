/*
 * Plays the game as a player would, one xUnit fact per feature, through the Game helper, and
 * checks what the show command prints, which buttons it lists and the state of the game's scripts.
 * Each test makes its own Game inside a using, so its saves go to a temporary folder and console
 * output is captured, then restored on Dispose. Game.launch builds a new Scene over the same saves
 * to test what a later launch reads back. Time moves only through wait, tap, bat and waitFor, in
 * frames of 1/60 second, so the expected numbers depend on those frames and on the seed 1 that
 * Game passes to Random.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What a player does, a test each, played from the start as a player plays it.</summary>
public class PlayTests
{
	/// <summary>
	/// A new saves folder makes this the first launch. The info panel is expected to show, with
	/// Info in the Start slot until it is clicked, and to stay hidden at a relaunch over the same
	/// saves.
	/// </summary>
	[Fact]
	public void launchShowsTheInfoOnceThenStart ()
	{
		using Game game = new Game ();
		Assert.Equal ("False", game.text ("Canvas/MainMenu/InfoText"));
		Assert.NotNull (game.text ("Canvas/MainMenu/GameInfo/Text"));
		// buttons keeps the scene's depth-first order from find, so these arrays check the order
		// of the buttons as well as which ones are there.
		Assert.Equal (new[] { "Info", "IPL", "Career", "Multiplayer", "Facebook" }, game.buttons ());
		game.play ("click Info");
		// text returns null once the panel or any of its ancestors is inactive, because show walks
		// only active objects.
		Assert.Null (game.text ("Canvas/MainMenu/GameInfo/Text"));
		Assert.Equal (new[] { "Start", "IPL", "Career", "Multiplayer", "Facebook" }, game.buttons ());
		game.launch ();
		Assert.Null (game.text ("Canvas/MainMenu/GameInfo/Text"));
		Assert.Contains ("Start", game.buttons ());
	}

	/// <summary>
	/// A quick match starts with the user's side chasing, and its info panel counts the scores up
	/// before Continue shows the scorebar.
	/// </summary>
	[Fact]
	public void quickMatchCountsUpTheChaseThenBats ()
	{
		using Game game = new Game ();
		game.play ("click Info", "click Start");
		GameManager.TeamStatus user = game.manager.userTeamStatus, opponent = game.manager.opponentTeamStatus;
		Assert.Equal ("YOUR_TEAM Vs " + game.manager.getOpponentTeamName (), game.text ("Canvas/HudLayer/Info/Title"));
		// After 30 frames the opponent's score is expected partway, at 15 runs, and the user's
		// line is not shown yet.
		game.play ("wait 0.5");
		Assert.Equal ("15/" + opponent.wicketsFallen, game.text ("Canvas/HudLayer/Info/OpponentScore"));
		Assert.Null (game.text ("Canvas/HudLayer/Info/UserScore"));
		game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
		Assert.Equal (opponent.runsScored + "/" + opponent.wicketsFallen, game.text ("Canvas/HudLayer/Info/OpponentScore"));
		Assert.Equal (user.runsScored + "/" + user.wicketsFallen, game.text ("Canvas/HudLayer/Info/UserTeamScore"));
		Assert.Equal ("Hit " + (user.targetScore - user.runsScored) + " Runs In" + user.remainingBalls + " Balls To Make Your Team Win",
			game.text ("Canvas/HudLayer/Info/UserScore"));
		game.play ("click Continue");
		Assert.Equal ("YOU " + user.runsScored + "/" + user.wicketsFallen, game.text ("Canvas/Scorebar/TeamScore"));
		// Overs is whole overs and the balls of the current one. For example, 14 balls gives 14 /
		// 6 = 2 and 14 % 6 = 2, so "Ovrs 2.2".
		Assert.Equal ("Ovrs " + user.ballsPlayed / 6 + "." + user.ballsPlayed % 6, game.text ("Canvas/Scorebar/Overs"));
		Assert.Equal ("Target " + user.targetScore, game.text ("Canvas/Scorebar/Target"));
		Assert.NotNull (game.text ("Canvas/Scorebar/Info"));
		Assert.Equal ("RUNS 0", game.text ("Canvas/Scorebar/Stats/TotalRuns"));
		Assert.Equal ("BEST 0", game.text ("Canvas/Scorebar/Stats/Best"));
		Assert.Null (game.text ("Canvas/Scorebar/BatsmanInfo/Name"));
	}

	/// <summary>
	/// A tap 0.08 seconds before the ball reaches the batsman is expected to score a six. The next
	/// ball is left untouched and is expected to take a wicket.
	/// </summary>
	[Fact]
	public void aTapInTimeScoresAndAnUntouchedBallTakesTheWicket ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startQuickMatch ();
		GameManager.TeamStatus before = game.manager.userTeamStatus;
		game.waitFor (() => game.manager.ball.enabled);
		// The ball's update time is compared with its reach time, so the tap lands a fixed 0.08
		// seconds early whatever the frame count.
		game.waitFor (() => game.manager.ball.getUpdateTime () >= game.manager.ballReachTimeToBatsman - 0.08f);
		game.play ("tap");
		Assert.NotEqual ("", game.text ("Canvas/HudLayer/Timing"));
		game.waitFor (() => game.manager.userTeamStatus.runsScored > before.runsScored);
		Assert.Equal ("6", game.text ("Field/FlipBoards/Board6"));
		Assert.True (game.manager.particleEffect.transform.GetChild (0).GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (game.manager.particleEffect2.transform.GetChild (2).GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (game.manager.ball.run_6.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (game.manager._commentary.GetComponent<AudioSource> ().isPlaying);
		// 1.1 seconds is 66 frames, long enough for the flip board to hide again and the score to
		// be added.
		game.play ("wait 1.1");
		Assert.Null (game.text ("Field/FlipBoards/Board6"));
		Assert.Equal ("YOU " + (before.runsScored + 6) + "/" + before.wicketsFallen, game.text ("Canvas/Scorebar/TeamScore"));
		Assert.Equal (before.remainingBalls - 1, game.manager.userTeamStatus.remainingBalls);

		game.waitFor (() => game.manager.ball.enabled);
		// The wicket is detected by the stumps' Animator having anim_id at 1, which is the value a
		// ClipEvent treats as playing.
		game.waitFor (() => game.manager.wickets.GetComponent<Animator> ().GetInteger ("anim_id") == 1);
		game.play ("wait 1.1");
		Assert.Equal ("OUT", game.text ("Field/FlipBoards/BoardOUT"));
		Assert.Equal (before.wicketsFallen + 1, game.manager.userTeamStatus.wicketsFallen);
		Assert.Equal (before.remainingBalls - 2, game.manager.userTeamStatus.remainingBalls);
	}

	/// <summary>
	/// bat(0) taps at each ball's perfect moment until the result panel shows a win.
	/// </summary>
	[Fact]
	public void aWonMatchShowsTheResultRaisesThePlayableScoreAndGoesOn ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startQuickMatch ();
		while (game.text ("Canvas/MatchResult/Won") == null) {
			game.bat (0);
		}
		Assert.Equal ("You Won", game.text ("Canvas/MatchResult/Won"));
		Assert.Null (game.text ("Canvas/MatchResult/Lost"));
		Assert.Equal (new[] { "Next", "Home" }, game.buttons ());
		game.play ("click Next");
		Assert.StartsWith ("YOUR_TEAM Vs ", game.text ("Canvas/HudLayer/Info/Title"));
		game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
		game.play ("click Continue");
		while (game.text ("Canvas/MatchResult/Won") == null) {
			game.bat (0);
		}
		game.play ("click Home");
		Assert.Contains ("Career", game.buttons ());
		game.launch ();
		// After two wins the saved playable score is expected at 14, read back at a new launch.
		Assert.Equal (14, game.manager._rmsManager.userGameData.userPlayableScore);
	}

	/// <summary>
	/// bat(null) never taps, so the first ball gets the batsman out and the rest of the innings is
	/// expected to run as autoplay.
	/// </summary>
	[Fact]
	public void afterTheBatsmanIsOutTheInningsPlaysItself ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startQuickMatch ();
		string opponent = game.manager.getOpponentTeamName ();
		game.bat (null);
		Assert.Equal ("You Vs " + opponent, game.text ("Canvas/AutoPlay/Title"));
		Assert.Equal (opponent + " " + game.manager.opponentTeamStatus.runsScored + "/0", game.text ("Canvas/AutoPlay/OpponentScore"));
		Assert.StartsWith ("Your Team ", game.text ("Canvas/AutoPlay/UserTeamScore"));
		Assert.Equal (GameManager.GameState.GAME_STATE_AUTOPLAY_USERINNINGS, game.manager.getGameState ());
		game.waitFor (() => game.part<AutoPlay> ().tapToContinue.activeInHierarchy);
		GameManager.TeamStatus user = game.manager.userTeamStatus;
		// The autoplay ends on the first of three conditions: the target reached, the balls used
		// up, or ten wickets down.
		Assert.True (user.runsScored >= user.targetScore || user.remainingBalls == 0 || user.wicketsFallen == 10);
		Assert.Equal ("Your Team " + user.runsScored + "/" + user.wicketsFallen, game.text ("Canvas/AutoPlay/UserTeamScore"));
		game.play ("click Continue");
		Assert.NotNull (game.text (user.runsScored >= user.targetScore ? "Canvas/MatchResult/Won" : "Canvas/MatchResult/Lost"));
	}

	/// <summary>
	/// Saved UserData is written straight to the saves before the launch. With isGameLaunched set,
	/// the launch skips the info panel, and startQuickMatch is called without clicking Info.
	/// </summary>
	[Fact]
	public void aBestScorePopupPausesPlayAndRecordsLoadAtTheNextLaunch ()
	{
		using Game game = new Game ();
		RmsManager.UserData saved = new RmsManager.UserData ();
		saved.isGameLaunched = true;
		saved.opponentsUnlocked = 4;
		saved.userPlayableScore = 40;
		RmsManager.SaveData ("UserData", saved);
		game.launch ();
		game.startQuickMatch ();
		int start = game.manager.userTeamStatus.runsScored;
		game.bat (0);
		game.bat (0);
		// Two perfect balls score 6 + 6 = 12, which beats no earlier best, so the popup shows 12.
		Assert.Equal ("Best Score : 12", game.text ("Canvas/AchievementPopups/Short/Label"));
		game.play ("wait 1.5");
		Assert.Null (game.text ("Canvas/AchievementPopups/Short/Label"));
		// The popup has gone after 1.5 seconds, but the next ball is held back until a further 0.6
		// seconds pass.
		Assert.False (game.manager.ball.enabled);
		game.play ("wait 0.6");
		Assert.True (game.manager.ball.enabled);
		while (game.text ("Canvas/MatchResult/Won") == null) {
			game.bat (0);
		}
		// The quick match begins with runs already on the board, so this innings' score is the
		// difference from the start. The next launch is expected to show it as both BEST and RUNS.
		int score = game.manager.userTeamStatus.runsScored - start;
		game.launch ();
		game.startQuickMatch ();
		Assert.Equal ("BEST " + score, game.text ("Canvas/Scorebar/Stats/Best"));
		Assert.Equal ("RUNS " + score, game.text ("Canvas/Scorebar/Stats/TotalRuns"));
	}

	/// <summary>
	/// A career challenge is five won matches. Its total of at least 50 runs leads to the success
	/// panel and then to the 100-run stage, which a relaunch keeps.
	/// </summary>
	[Fact]
	public void aCareerChallengeIsFiveMatchesThenTheNextStage ()
	{
		using Game game = new Game ();
		game.play ("click Info", "click Career");
		Assert.Equal ("Reach 50 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
		for (int match = 1; match <= 5; match++) {
			// From the second match on, Next on the result panel brings the career info for that
			// match, and Continue starts the match.
			if (match > 1) {
				game.play ("click Next");
				Assert.Equal ("Match " + match, game.text ("Canvas/HudLayer/CareerInfo/Text"));
			}
			game.play ("click Continue");
			Assert.StartsWith ("YOUR_TEAM Vs ", game.text ("Canvas/HudLayer/Info/Title"));
			game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
			game.play ("click Continue");
			if (match == 1) {
				Assert.Equal ("50", game.text ("Canvas/Scorebar/CareerProgress/Indicator2/Runs"));
			}
			while (game.text ("Canvas/MatchResult/Won") == null) {
				game.bat (0);
			}
		}
		int runs = game.manager._rmsManager.userCareerData.runsScored;
		Assert.True (runs >= 50);
		game.play ("click Next");
		Assert.Equal ("Challenge Success", game.text ("Canvas/ChallengeComplete/Heading"));
		Assert.Equal ("" + runs, game.text ("Canvas/ChallengeComplete/YourScore"));
		Assert.Equal ("50", game.text ("Canvas/ChallengeComplete/TargetScore"));
		Assert.Equal (new[] { "Next" }, game.buttons ());
		game.play ("click Next");
		Assert.Equal ("Reach 100 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
		game.launch ();
		game.play ("click Career");
		Assert.Equal ("Reach 100 Runs In 5 Matches", game.text ("Canvas/HudLayer/CareerInfo/Text"));
	}

	/// <summary>
	/// The IPL flow: the default team is highlighted first, Back closes team selection, and DELHI
	/// is then picked and played as team2 of the current fixture.
	/// </summary>
	[Fact]
	public void anIplMatchPicksATeamAndTwoOpenersThenBats ()
	{
		using Game game = new Game ();
		TeamSelection teams = game.part<TeamSelection> ();
		TournamentManager tournament = game.part<TournamentManager> ();
		game.play ("click Info", "click IPL");
		Assert.Equal (teams.defaultTeam.transform.position, teams.selectionIndicator.transform.position);
		game.play ("click Back");
		Assert.False (teams.gameObject.activeSelf);
		game.play ("click IPL", "click DELHI", "click Play");
		TournamentSchedule.MatchSchedule match = tournament.getTournamentSchedule ().schedule [tournament.getCurrentMatchIndex ()];
		Assert.Equal (TournamentManager.TournamentTeamIds.DELHI, match.team2);
		// The winners list is expected to hold one entry for each fixture before the current one.
		Assert.Equal (tournament.getCurrentMatchIndex (), tournament.getTournamentMatchWinners ().Count);
		Assert.Equal ("DELHI Vs " + match.team1, game.text ("Canvas/HudLayer/Info/Title"));
		GameManager.TeamStatus user = game.manager.userTeamStatus;
		Assert.InRange (user.targetScore, 151, 250);
		// 120 balls is twenty overs of six.
		Assert.Equal (120, user.remainingBalls);
		game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
		game.play ("click Continue");
		Assert.Equal ("Rishabh Pant", game.text ("Canvas/BatsmanSelection/Rows/Batsman4/Name"));
		Assert.Equal ("Left Hand", game.text ("Canvas/BatsmanSelection/Rows/Batsman4/Batting"));
		// After two Selects the first row's button is expected gone while Select remains, so
		// picking the second opener comes next.
		game.play ("click Select", "click Select");
		Assert.DoesNotContain ("Batsman1", game.buttons ());
		Assert.Contains ("Select", game.buttons ());
		game.play ("click Batsman4", "click Select");
		Assert.Null (game.text ("Canvas/BatsmanSelection/Rows/Batsman4/Name"));
		Assert.Equal ("DEL 0/0", game.text ("Canvas/Scorebar/TeamScore"));
		Assert.Equal ("Sanju Samson", game.text ("Canvas/Scorebar/BatsmanInfo/Name"));
		// A tap 0.08 seconds after the perfect moment is expected to score one run and to bring
		// the second pick, Batsman4, to the scorebar.
		game.bat (0.08f);
		Assert.Equal ("DEL 1/0", game.text ("Canvas/Scorebar/TeamScore"));
		Assert.Equal ("Rishabh Pant", game.text ("Canvas/Scorebar/BatsmanInfo/Name"));
	}

	/// <summary>
	/// After six perfect balls the over's ball paths are drawn first, with the scorebar and over
	/// data hidden, and a tap then shows the data.
	/// </summary>
	[Fact]
	public void anOverEndsWithItsBallPathsThenItsData ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startIplMatch ();
		for (int ball = 0; ball < 6; ball++) {
			game.bat (0);
		}
		Assert.Null (game.text ("Canvas/Scorebar/TeamScore"));
		Assert.Null (game.text ("Canvas/EndOfTheOver/Data/Score"));
		// Child 5 is the path of the sixth ball. Its point count growing over 0.5 seconds shows
		// that it is still being drawn.
		LineRenderer path = game.part<EndOfTheOver> ()._ballPaths.GetChild (5).GetComponent<LineRenderer> ();
		int drawn = path.numPositions;
		game.play ("wait 0.5");
		Assert.True (path.numPositions > drawn);
		game.play ("tap");
		GameManager.TeamStatus user = game.manager.userTeamStatus;
		Assert.Equal ("MUMBAI", game.text ("Canvas/EndOfTheOver/Data/BattingTeam"));
		Assert.Equal ("" + game.part<TournamentManager> ().getOpponentTeam (), game.text ("Canvas/EndOfTheOver/Data/BowlingTeam"));
		// Six sixes make 36 runs and no wickets, leaving 120 - 6 = 114 balls.
		Assert.Equal ("36/0", game.text ("Canvas/EndOfTheOver/Data/Score"));
		Assert.Equal ("1.0 Ovrs", game.text ("Canvas/EndOfTheOver/Data/Overs"));
		Assert.Equal ("This Over : 6 6 6 6 6 6 ", game.text ("Canvas/EndOfTheOver/Data/ThisOver"));
		Assert.Equal ("Need " + (user.targetScore - 36) + " Runs In 114 Balls To Win", game.text ("Canvas/EndOfTheOver/Data/NeedToWin"));
		game.play ("click Continue");
		Assert.Equal ("MUM 36/0", game.text ("Canvas/Scorebar/TeamScore"));
		// Continue clears the path, and the next perfect ball takes the score to 36 + 6 = 42.
		Assert.Equal (0, path.numPositions);
		game.bat (0);
		Assert.Equal ("MUM 42/0", game.text ("Canvas/Scorebar/TeamScore"));
	}

	/// <summary>
	/// Batting without taps loses every wicket. Each time batsman selection opens, the next row is
	/// picked, starting from Batsman3 because rows 1 and 2 opened.
	/// </summary>
	[Fact]
	public void aLostIplMatchIsRecordedAndTheFixturesResumeAtTheNextLaunch ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		game.startIplMatch ();
		TournamentManager tournament = game.part<TournamentManager> ();
		int played = tournament.getCurrentMatchIndex ();
		string opponent = "" + tournament.getOpponentTeam ();
		for (int batsman = 3; game.text ("Canvas/MatchResult/Lost") == null; batsman++) {
			game.bat (null);
			if (game.part<BatsmanSelection> ().gameObject.activeSelf) {
				game.play ("click Batsman" + batsman, "click Select");
			}
		}
		Assert.Equal (10, game.manager.userTeamStatus.wicketsFallen);
		// The lost match records the opponent as its winner.
		Assert.Equal (opponent, "" + tournament.getTournamentMatchWinners () [played]);

		game.launch ();
		tournament = game.part<TournamentManager> ();
		// At the next launch the saved tournament resumes at a later fixture.
		int next = tournament.getCurrentMatchIndex ();
		Assert.True (next > played);
		game.play ("click IPL");
		Assert.Contains ("" + next, column (game, "Number"));
		// The fixtures list is expected to show six rows a page, and Left pages back until the
		// match just played is listed.
		Assert.Equal (6, column (game, "Teams").Length);
		while (!column (game, "Number").Contains ("" + played)) {
			game.play ("click Left");
		}
		int row = System.Array.IndexOf (column (game, "Number"), "" + played);
		TournamentSchedule.MatchSchedule match = tournament.getTournamentSchedule ().schedule [played];
		Assert.Equal (match.team1 + " vs " + match.team2, column (game, "Teams") [row]);
		Assert.Equal (opponent + " Won The Match", column (game, "Winner") [row]);
		game.play ("click Right");
		// Right goes to the next page, whose first number is played / 6 * 6 + 6. For example,
		// played 7 gives 1 * 6 + 6 = 12.
		Assert.Equal ("" + (played / 6 * 6 + 6), column (game, "Number") [0]);
		game.play ("click Home");
		Assert.Empty (column (game, "Number"));
		game.play ("click IPL", "click Play");
		Assert.Equal ("MUMBAI Vs " + tournament.getOpponentTeam (), game.text ("Canvas/HudLayer/Info/Title"));
		game.launch ();
		// New Tournament is expected to reopen team selection and to leave no saved tournament,
		// with the fixture index back at 0.
		game.play ("click IPL", "click New Tournament");
		Assert.Contains ("BANGLORE", game.buttons ());
		Assert.False (game.part<TournamentManager> ().isRmsAvailable ());
		Assert.Equal (0, game.part<TournamentManager> ().getCurrentMatchIndex ());
	}

	/// <summary>
	/// Returns the values of one column of the fixtures list, in scene order. It reads the Texts
	/// whose path has "/Row/NAME", one per visible row, and returns an empty array when the list is
	/// hidden.
	/// </summary>
	static string[] column (Game game, string name)
	{
		// The value follows the first ": ", which show places between the object's path and its
		// text.
		return System.Array.FindAll (game.play ("show").Split ('\n'), l => l.Contains ("/Row/" + name + ": "))
			.Select (l => l.Substring (l.IndexOf (": ") + 2).TrimEnd ('\r')).ToArray ();
	}

	/// <summary>
	/// Escape opens an exit dialog with Yes and No. On the menu it also prints an interstitial ad
	/// line.
	/// </summary>
	[Fact]
	public void escapeOpensTheExitDialogWhichPausesResumesLeavesAndQuits ()
	{
		using Game game = new Game ();
		game.play ("click Info");
		Assert.Contains ("Interstitial ad", game.play ("key Escape"));
		Assert.Equal (new[] { "Start", "IPL", "Career", "Multiplayer", "Facebook", "Yes", "No" }, game.buttons ());
		game.play ("key Escape");
		Assert.DoesNotContain ("Yes", game.buttons ());
		game.startQuickMatch ();
		game.play ("key Escape");
		// With the time scale at 0, each frame's deltaTime is 0, so the manager's update time is
		// expected not to move over 60 frames.
		Assert.Equal (0, Time.timeScale);
		float time = game.manager.updateTime;
		game.play ("wait 1");
		Assert.Equal (time, game.manager.updateTime);
		game.play ("click No");
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain ("Yes", game.buttons ());
		// Yes during a match returns to the menu without quitting. Yes on the menu sets
		// quitRequested, which ends the host's command loop.
		game.play ("key Escape", "click Yes");
		Assert.Null (game.text ("Canvas/Scorebar/TeamScore"));
		Assert.Contains ("Career", game.buttons ());
		Assert.False (Application.quitRequested);
		game.play ("key Escape", "click Yes");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void multiplayerAsksForAQuickGameAndShowsTheAnswer ()
	{
		using Game game = new Game ();
		game.play ("click Multiplayer");
		Assert.Equal ("makeAMultiplayerMatch", game.text ("Canvas/MainMenu/InfoText"));
		game.play ("wait 1");
		Assert.Equal ("OnRoomConnected False", game.text ("Canvas/MainMenu/InfoText"));
	}

	[Fact]
	public void theBannerShowsOnRunsAndHidesAtTheNextBallAndInterstitialsFollowAWin ()
	{
		using Game game = new Game ();
		game.play ("click Info", "click Start");
		game.waitFor (() => game.part<HudLayer> ().tapToContinue.activeInHierarchy);
		Assert.Contains ("Banner ad ca-app-pub-0000000000000000/0000000000 LoadAd", game.play ("click Continue"));
		string ball = game.bat (0);
		Assert.True (ball.IndexOf ("Banner ad Show") < ball.IndexOf ("Banner ad Hide"));
		string log = "";
		while (game.text ("Canvas/MatchResult/Won") == null) {
			log += game.bat (0);
		}
		Assert.Contains ("Interstitial ad ca-app-pub-0000000000000000/1111111111 LoadAd", log);
		game.play ("click Home");
		Assert.Contains ("Interstitial ad Show", game.play ("key Escape"));
	}

	[Fact]
	public void facebookOpensThePage ()
	{
		using Game game = new Game ();
		Assert.Contains ("OpenURL https://www.facebook.com/example-game-studio", game.play ("click Facebook"));
	}

	[Fact]
	public void theCameraFitsTheScreensAspect ()
	{
		// Screen is static and Engine.load does not reset it, so the resolution is set before the
		// scene's Awake runs and is restored in finally for later tests.
		Screen.SetResolution (1024, 768, true);
		try {
			using Game game = new Game ();
			// The default size of 5 is rescaled for the new aspect: 5 / 0.5625 * 0.75 ≈ 6.667,
			// compared to 3 decimals.
			Assert.Equal (5 / (720f / 1280) * (768f / 1024), game.part<Camera> ().orthographicSize, 3);
		} finally {
			Screen.SetResolution (1280, 720, true);
		}
	}
}
