// The game's scene, built in code as Unity would load it: every object, component and inspector value that
// the scripts (src/) reference, with the buttons wired to the handlers that the inspector names.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ids = TournamentManager.TournamentTeamIds;

public partial class Scene
{
	/// <summary>
	/// The eight teams in the order that the schedule's pairs, the team buttons' x positions (0 to
	/// 7) and the batsman's player objects follow; with 8 teams each round has 8·7/2 = 28 pairs.
	/// </summary>
	public static readonly Ids[] iplTeams = { Ids.BANGLORE, Ids.DELHI, Ids.GUJARATH, Ids.HYDERABAD, Ids.KOLKATA, Ids.MUMBAI, Ids.PUNE, Ids.PUNJAB };

	/// <summary>
	/// Set by build and read by buildField, runBoard and buildGame, so build must assign it before
	/// calling them.
	/// </summary>
	public GameManager gameManager;
	public GameObject field;
	public GameObject canvas;

	/// <summary>
	/// Builds three root objects, each with its children, and returns them to Engine.load, which
	/// awakens each active root in the order returned. Within a root, components wake in the order
	/// they were added, so GameManager's Awake runs before those of the other managers on the same
	/// object.
	/// </summary>
	GameObject[] build ()
	{
		GameObject managerObj = make ("GameManager", null);
		gameManager = managerObj.AddComponent<GameManager> ();
		UIController ui = managerObj.AddComponent<UIController> ();
		RmsManager rms = managerObj.AddComponent<RmsManager> ();
		// Given here, before Engine.load, so these are in place when the managers' Awake runs.
		rms.userGameData = new RmsManager.UserData ();
		rms.userCareerData = new RmsManager.UserCareerData ();
		managerObj.AddComponent<MatchMaker> ();
		managerObj.AddComponent<TournamentManager> ();
		AchievementManager achievements = managerObj.AddComponent<AchievementManager> ();
		managerObj.AddComponent<AdmobIntegration> ();
		managerObj.AddComponent<MultiplayerManager> ();
		managerObj.AddComponent<AudioSource> ();
		// The schedule object is a child of the manager object, so it is awakened along with it.
		ui.iplSchedule = buildSchedule (make ("IplSchedule2017", managerObj));

		// Assigned before buildField, whose objects all hang under it; canvas likewise comes
		// before buildMenus and buildGame.
		field = make ("Field", null);
		buildField ();
		canvas = make ("Canvas", null);
		buildMenus (ui);
		buildGame (ui, achievements);
		return new GameObject[] { managerObj, field, canvas };
	}

	static TournamentSchedule buildSchedule (GameObject obj)
	{
		TournamentSchedule schedule = obj.AddComponent<TournamentSchedule> ();
		List<TournamentSchedule.MatchSchedule> matches = new List<TournamentSchedule.MatchSchedule> ();
		// In round 0 team i is team1 against every later team j; round 1 repeats each pair with
		// the sides swapped. For 8 teams that gives 2 × 28 = 56 league matches.
		for (int round = 0; round < 2; round++) {
			for (int i = 0; i < iplTeams.Length; i++) {
				for (int j = i + 1; j < iplTeams.Length; j++) {
					matches.Add (match (iplTeams [round == 0 ? i : j], iplTeams [round == 0 ? j : i]));
				}
			}
		}
		// Four matches with both sides TBD follow the league, bringing the list to 56 + 4 = 60
		// entries.
		for (int i = 0; i < 4; i++) {
			matches.Add (match (Ids.TBD, Ids.TBD));	// Qualifier 1, Eliminator, Qualifier 2, Final
		}
		schedule.participnats = iplTeams;
		schedule.schedule = matches.ToArray ();
		schedule.totalTournamentGroups = 1;
		// These counts are not derived from the list above: changing iplTeams or the playoff loop
		// means updating them by hand (n teams give n(n−1) league matches).
		schedule.totalLeagueMatches = 56;
		schedule.eliminatorMatches = 2;
		schedule.totalQuailifierMatches = 0;
		schedule.totalTournamentMatches = 60;
		return schedule;
	}

	/// <summary>
	/// Builds one fixture entry with only its two sides filled in.
	/// </summary>
	static TournamentSchedule.MatchSchedule match (Ids team1, Ids team2)
	{
		TournamentSchedule.MatchSchedule match = new TournamentSchedule.MatchSchedule ();
		match.team1 = team1;
		match.team2 = team2;
		return match;
	}

	// The ball is bowled from the right to the bat; a shot flies back to the right, and its height at the
	// right boundary gives the runs. An untouched ball reaches the wickets, behind the bat.
	void buildField ()
	{
		// The camera's script is given a 1280×720 reference resolution, the same size that Screen
		// reports by default.
		GameObject cameraObj = make ("Camera", field);
		cameraObj.AddComponent<Camera> ().orthographicSize = 5;
		cameraObj.AddComponent<OrthographicCamera> ().screenResolution = new Vector2 (1280, 720);

		gameManager.pitchPointer = make ("PitchPointer", field, 2, -1.5f);
		gameManager.pitchPointerLimits = new Vector2 (1, 3);
		gameManager.batPosition = make ("BatPosition", field, -2, -1);
		gameManager.minVelocity = 5;
		gameManager.maxVelocity = 12;
		gameManager.soundIncreaseSpeed = 1;

		// The wickets' ClipEvent counts time only while their Animator has anim_id at 1. After its
		// default length of 1 second (60 frames of 1/60 s) it calls the AnimationStates handler
		// and starts counting from zero again.
		GameObject wickets = make ("Wickets", field, -2.5f, -1);
		wickets.AddComponent<Animator> ();
		ClipEvent wicketFall = wickets.AddComponent<ClipEvent> ();
		wicketFall.parameter = "anim_id";
		wicketFall.onEnd = wickets.AddComponent<AnimationStates> ().onWicketAnimationCompleted;
		gameManager.wickets = wickets;

		GameObject batsmanObj = make ("Batsman", field, -2, -1);
		batsmanObj.AddComponent<Animator> ();
		Batsman batsman = batsmanObj.AddComponent<Batsman> ();
		batsman.shotHitEffect = make ("ShotHitEffect", batsmanObj).AddComponent<ParticleSystem> ();
		batsman.batsmanContainer = make ("Players", batsmanObj).transform;
		// One child per IPL team plus YOUR_TEAM, nine in all, each named after its enum value and
		// tagged with a TeamInfo carrying that id.
		foreach (Ids team in new List<Ids> (iplTeams) { Ids.YOUR_TEAM }) {
			GameObject player = make ("" + team, batsman.batsmanContainer.gameObject);
			player.AddComponent<TeamInfo> ().teamId = team;
			player.AddComponent<Animator> ();
		}
		gameManager.batsman = batsman;

		// Disabled, so Engine.frame skips its Start and Update until a script enables it; its
		// Awake still runs at load, as awaken does not check enabled.
		GameObject ballObj = make ("Ball", field, 4, 0);
		Ball ball = ballObj.AddComponent<Ball> ();
		ball.enabled = false;
		ballObj.AddComponent<AudioSource> ();
		ball.screenHorizontalBoundaries = new Vector2 (5, -5);
		ball.basePosition = -1.5f;
		gameManager.runIndicators = make ("RunIndicators", field);
		// The assignment inside each argument sets the ball's run_N_pos field and passes the same
		// value on, so the ball and each board agree on the position. Every board stands at x = 5;
		// for example Run6 is at y = 4.
		ball.run_1 = runBoard ("Run1", ball.run_1_pos = -1);
		ball.run_2 = runBoard ("Run2", ball.run_2_pos = 0);
		ball.run_3 = runBoard ("Run3", ball.run_3_pos = 1);
		ball.run_4 = runBoard ("Run4", ball.run_4_pos = 2);
		ball.run_6 = runBoard ("Run6", ball.run_6_pos = 4);
		gameManager.ball = ball;

		// Inactive at load together with all its boards. A board's ClipEvent has no parameter, so
		// it runs whenever the board is shown and calls onAnimationCompleted one second after it
		// became active.
		GameObject boards = make ("FlipBoards", field, false);
		gameManager._flipBoards = boards.AddComponent<Flipboards> ();
		List<GameObject> flipBoards = new List<GameObject> ();
		foreach (string runs in new string[] { "1", "2", "3", "4", "6", "OUT" }) {
			GameObject board = make ("Board" + runs, boards, false);
			board.AddComponent<Text> ().text = runs;
			board.AddComponent<ClipEvent> ().onEnd = board.AddComponent<FlipBoardAnims> ().onAnimationCompleted;
			flipBoards.Add (board);
		}
		gameManager._flipBoards.flipBoards = flipBoards.ToArray ();

		// Both effect objects start hidden; their ParticleSystems sit on child objects.
		gameManager.particleEffect = make ("ParticleEffect", field, false);
		make ("Particles", gameManager.particleEffect).AddComponent<ParticleSystem> ();
		gameManager.particleEffect2 = make ("ParticleEffect2", field, false);
		for (int i = 1; i <= 3; i++) {
			make ("Particles" + i, gameManager.particleEffect2).AddComponent<ParticleSystem> ();
		}

		GameObject commentary = make ("Commentary", field);
		commentary.AddComponent<AudioSource> ();
		gameManager._commentary = commentary.AddComponent<CommentaryManager> ();
		// Only the clips' names are set; the stub AudioClip has no other data.
		gameManager._commentary._clips = new AudioClip[] {
			new AudioClip { name = "What a shot" }, new AudioClip { name = "That's huge" }, new AudioClip { name = "Into the crowd" }
		};
	}

	/// <summary>
	/// Needs gameManager.runIndicators to be set first, as the board becomes its child.
	/// </summary>
	RunBoard runBoard (string name, float runPosition)
	{
		GameObject board = make (name, gameManager.runIndicators, 5, runPosition);
		make ("Effect", board, false).AddComponent<ParticleSystem> ();
		RunBoard runBoard = board.AddComponent<RunBoard> ();
		runBoard.runPosition = runPosition;
		return runBoard;
	}

	/// <summary>
	/// Each button's onClick is bound to a handler on a component built here, so the host's click
	/// command calls it directly. Every menu root here is active at load, so all of their Awake
	/// methods run then.
	/// </summary>
	void buildMenus (UIController ui)
	{
		GameObject menuObj = make ("MainMenu", canvas);
		MainMenu menu = menuObj.AddComponent<MainMenu> ();
		menu.gameInfo = make ("GameInfo", menuObj);
		text ("Text", menu.gameInfo, "Tap in time to hit the ball. Hit the target runs to make your team win.");
		button ("Info", menu.gameInfo, menu.onTapOnInfo);
		menu.startBtn = button ("Start", menuObj, ui.onStartFromMainMenu).gameObject;
		button ("IPL", menuObj, menu.onIplPlayBtn);
		button ("Career", menuObj, menu.onCareerBtn);
		button ("Multiplayer", menuObj, menu.onMultiplayerBtn);
		button ("Facebook", menuObj, menu.likeUsOnFacebook);
		ui.gameInfo = text ("InfoText", menuObj, "");
		ui.mainMenuObj = menuObj;

		GameObject teamsObj = make ("TeamSelection", canvas);
		TeamSelection teams = teamsObj.AddComponent<TeamSelection> ();
		for (int i = 0; i < iplTeams.Length; i++) {
			GameObject teamObj = make ("" + iplTeams [i], teamsObj, i, 0);
			TeamInfo team = teamObj.AddComponent<TeamInfo> ();
			team.teamId = iplTeams [i];
			// team is declared inside the loop, so each lambda captures its own TeamInfo and every
			// button selects its own team.
			button (teamObj, () => teams.onTeamSelect (team));
			if (team.teamId == Ids.MUMBAI) {
				teams.defaultTeam = team;
			}
		}
		teams.selectionIndicator = make ("SelectionIndicator", teamsObj);
		button ("Play", teamsObj, teams.onPlaybtn);
		button ("Back", teamsObj, teams.onBackBtn);
		ui.teamSelectionObj = teamsObj;

		GameObject tournamentObj = make ("TournamentMenu", canvas);
		TournamentMenu tournament = tournamentObj.AddComponent<TournamentMenu> ();
		TournamentFixtures fixtures = tournamentObj.AddComponent<TournamentFixtures> ();
		tournament.tournamentFixtures = fixtures;
		fixtures.tablesContainer = make ("Tables", tournamentObj);
		// One row goes under a Table inside Tables. The second row and fixtureTable get a null
		// parent and are not scene roots, so neither find nor the frames reach them; they wake
		// only when Instantiate copies them under an active parent.
		fixtureRow (make ("Table", fixtures.tablesContainer));
		fixtures.fixtureRow = fixtureRow (null);
		fixtures.fixtureTable = make ("Table", null);
		// totalRowsPerTable is read from the component as added, before any of its Awake has run.
		for (int i = 0; i < fixtures.totalRowsPerTable; i++) {
			fixtureRow (fixtures.fixtureTable);
		}
		button ("Left", tournamentObj, fixtures.onLeftBtn);
		button ("Right", tournamentObj, fixtures.onRightBtn);
		button ("Play", tournamentObj, tournament.onPlayBtn);
		button ("Home", tournamentObj, tournament.gotoHome);
		button ("New Tournament", tournamentObj, tournament.onNewTournament);
		ui.tournamentMenu = tournamentObj;

		GameObject exitObj = make ("ExitConfirmation", canvas);
		ExitConfirmation exit = exitObj.AddComponent<ExitConfirmation> ();
		text ("Text", exitObj, "Do you want to exit?");
		button ("Yes", exitObj, exit.onYes);
		button ("No", exitObj, exit.onNo);
		ui.exitConfirmationObj = exitObj;
	}

	/// <summary>
	/// With a null table the row becomes a parentless object outside the scene.
	/// </summary>
	static GameObject fixtureRow (GameObject table)
	{
		GameObject row = make ("Row", table);
		text ("Number", row, "");
		text ("Teams", row, "");
		text ("Winner", row, "");
		return row;
	}

	void buildGame (UIController ui, AchievementManager achievements)
	{
		GameObject hudObj = make ("HudLayer", canvas);
		hudObj.AddComponent<AudioSource> ();
		HudLayer hud = hudObj.AddComponent<HudLayer> ();
		hud.updateOffSet = 0.02f;
		hud.infoObj = make ("Info", hudObj);
		hud.infoTextLabel = text ("Title", hud.infoObj, "");
		hud.opponentTeamNameLabel = text ("OpponentName", hud.infoObj, "");
		hud.opponentScoreLabel = text ("OpponentScore", hud.infoObj, "");
		hud.userTeamNameLabel = text ("UserTeamName", hud.infoObj, "Your Team");
		hud.userTeamScoreLabel = text ("UserTeamScore", hud.infoObj, "");
		hud.userScoreLabel = text ("UserScore", hud.infoObj, "");
		hud.tapToContinue = button ("Continue", hud.infoObj, hud.onTapInfo).gameObject;
		hud.career_infoObj = make ("CareerInfo", hudObj);
		hud.career_infoTextLabel = text ("Text", hud.career_infoObj, "");
		button ("Continue", hud.career_infoObj, hud.onTapInfo);
		hud.timingInfo = text ("Timing", hudObj, "");
		hud.needToWinInfo = text ("NeedToWin", hudObj, "");
		// Hidden before load, so it is skipped at Awake and in every frame until a script shows
		// it.
		hud.needToWinInfo.gameObject.SetActive (false);
		ui.hudLayer = hudObj;

		// Inactive at load: its Awake waits until SetActive(true) is called while its parents are
		// active.
		GameObject scoreObj = make ("Scorebar", canvas, false);
		Scorebar score = scoreObj.AddComponent<Scorebar> ();
		score.careerScores = new int[0];
		score.battingTeamScoreLable = text ("TeamScore", scoreObj, "");
		score.oversLable = text ("Overs", scoreObj, "");
		score.infoLable_1 = text ("Info", scoreObj, "");
		score.infoLable_2 = text ("Target", scoreObj, "");
		score.statsObj = make ("Stats", scoreObj);
		score.totalScoreLable = text ("TotalRuns", score.statsObj, "");
		score.bestRunsLable = text ("Best", score.statsObj, "");
		score.batsmanInfoObj = make ("BatsmanInfo", scoreObj);
		score.batsmanInfo_name = text ("Name", score.batsmanInfoObj, "");
		GameObject runsBg = make ("CareerProgress", scoreObj);
		// The RectTransform replaces the object's Transform in place, keeping its parent slot and
		// children. Setting rect.width through runsBg works because rect is a field of a class
		// instance, not a copy returned by a property.
		score.runsBg = runsBg.AddComponent<RectTransform> ();
		score.runsBg.rect.width = 500;
		score.careerFill_img = make ("Fill", runsBg).AddComponent<Image> ();
		score.indicators = new Image[5];
		for (int i = 0; i < score.indicators.Length; i++) {
			GameObject indicator = make ("Indicator" + (i + 1), runsBg);
			// The Transform is swapped for a RectTransform, as on runsBg.
			indicator.AddComponent<RectTransform> ();
			score.indicators [i] = indicator.AddComponent<Image> ();
			text ("Runs", indicator, "");
		}
		// The Pause button is wired to UIController.showExitConfirmation.
		button ("Pause", scoreObj, ui.showExitConfirmation);
		gameManager._scoreBar = score;

		GameObject autoPlayObj = make ("AutoPlay", canvas, false);
		AutoPlay autoPlay = autoPlayObj.AddComponent<AutoPlay> ();
		autoPlay.infoTextLabel = text ("Title", autoPlayObj, "");
		autoPlay.opponentScoreLabel = text ("OpponentScore", autoPlayObj, "");
		autoPlay.userTeamScoreLabel = text ("UserTeamScore", autoPlayObj, "");
		autoPlay.tapToContinue = button ("Continue", autoPlayObj, autoPlay.onTapInfo).gameObject;
		gameManager._autoPlayObj = autoPlay;

		GameObject resultObj = make ("MatchResult", canvas);
		MatchResult result = resultObj.AddComponent<MatchResult> ();
		result.matchWinObj = text ("Won", resultObj, "You Won").gameObject;
		result.matchLostObj = text ("Lost", resultObj, "You Lost").gameObject;
		button ("Next", resultObj, result.onNextBtn);
		button ("Home", resultObj, result.goToHome);
		ui.matchCompletedObj = result;

		GameObject challengeObj = make ("ChallengeComplete", canvas);
		ChallengeComplete challenge = challengeObj.AddComponent<ChallengeComplete> ();
		challenge.challengeHeading = text ("Heading", challengeObj, "");
		challenge.yourScore = text ("YourScore", challengeObj, "");
		challenge.targetScore = text ("TargetScore", challengeObj, "");
		challenge.nextBtn = button ("Next", challengeObj, challenge.onNextBtn).gameObject;
		challenge.chanceBtn = button ("Chance", challengeObj, challenge.onChanceBtn).gameObject;
		challenge.returnBtn = button ("Return", challengeObj, challenge.onReturnBtn).gameObject;
		ui.challengeComplete = challengeObj;
		gameManager._challengeComplete = challenge;

		GameObject overObj = make ("EndOfTheOver", canvas);
		EndOfTheOver over = overObj.AddComponent<EndOfTheOver> ();
		// Starts as an empty array; the HawkEye container holds six LineRenderer paths, Path1 to
		// Path6.
		over.pathIndex = new int[0];
		over.updateOffset = 0.05f;
		over.hawkEyeContainer = make ("HawkEye", overObj);
		over._ballPaths = make ("BallPaths", over.hawkEyeContainer).transform;
		for (int i = 1; i <= 6; i++) {
			make ("Path" + i, over._ballPaths.gameObject).AddComponent<LineRenderer> ();
		}
		over.dataContainer = make ("Data", overObj);
		over.battngTeamLabel = text ("BattingTeam", over.dataContainer, "");
		over.scoreLabel = text ("Score", over.dataContainer, "");
		over.bowlingTeamLabel = text ("BowlingTeam", over.dataContainer, "");
		over.overLabel = text ("Overs", over.dataContainer, "");
		over.ballByBallStatusLabel = text ("ThisOver", over.dataContainer, "");
		over.needToWinLabelLabel = text ("NeedToWin", over.dataContainer, "");
		button ("Continue", over.dataContainer, over.onTapToContinue);
		ui.endOfTheOverObj = overObj;

		GameObject selectionObj = make ("BatsmanSelection", canvas);
		BatsmanSelection selection = selectionObj.AddComponent<BatsmanSelection> ();
		selection.batsmanRowsContainer = make ("Rows", selectionObj).transform;
		// Eleven rows. The loop variable is copied into index so each lambda keeps its own value;
		// capturing i directly would give every row the value 11, since the for variable is
		// shared.
		for (int i = 0; i < 11; i++) {
			GameObject rowObj = make ("Batsman" + (i + 1), selection.batsmanRowsContainer.gameObject);
			BatsmaSelectionRow row = rowObj.AddComponent<BatsmaSelectionRow> ();
			row.name = text ("Name", rowObj, "");
			row.skill = text ("Batting", rowObj, "");
			int index = i;
			button (rowObj, () => selection.onBatsmanSelect (index));
			rowObj.AddComponent<Image> ();
		}
		button ("Select", selectionObj, selection.onSelect);
		ui.batsmanSelectionObj = selectionObj;

		// Hidden at load, with both popups inside it also hidden.
		GameObject popupsObj = make ("AchievementPopups", canvas, false);
		AchievementPopups popups = popupsObj.AddComponent<AchievementPopups> ();
		popups.shortPopupObj = make ("Short", popupsObj, false);
		popups.shortPopupLabel = text ("Label", popups.shortPopupObj, "");
		popups.mediumPopupObj = make ("Medium", popupsObj, false);
		popups.mediumPopupLabel = text ("Label", popups.mediumPopupObj, "");
		popups.mediumPopupDesc = text ("Description", popups.mediumPopupObj, "");
		achievements._popUpObj = popups;
	}

	/// <summary>
	/// A null parent makes a root object, which belongs to the scene only if build returns it.
	/// Deactivating it here, before load, means awaken skips it.
	/// </summary>
	static GameObject make (string name, GameObject parent, bool active = true)
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent == null ? null : parent.transform);
		if (!active) {
			obj.SetActive (false);
		}
		return obj;
	}

	/// <summary>
	/// Sets the object's position directly; the stub Transform keeps no separate local position.
	/// </summary>
	static GameObject make (string name, GameObject parent, float x, float y)
	{
		GameObject obj = make (name, parent);
		obj.transform.position = new Vector3 (x, y, 0);
		return obj;
	}

	static Text text (string name, GameObject parent, string value)
	{
		Text text = make (name, parent).AddComponent<Text> ();
		text.text = value;
		return text;
	}

	static Button button (string name, GameObject parent, Action onClick)
	{
		return button (make (name, parent), onClick);
	}

	/// <summary>
	/// Replaces any previous handler rather than adding another one.
	/// </summary>
	static Button button (GameObject obj, Action onClick)
	{
		Button button = obj.AddComponent<Button> ();
		button.onClick = onClick;
		return button;
	}
}
