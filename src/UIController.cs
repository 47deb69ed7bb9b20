/*
 * Runs the menu state machine and routes user actions to GameManager and the panels. Awake hides
 * every panel and activates the Google Play Games platform. The splash state performs all one-time
 * loading on its first Update, then moves to the main menu. In later states, Escape toggles the
 * exit confirmation. startNextMatch builds a match according to the current game mode before the
 * in-game info state is entered.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
	private MenuStates currentMenuState;
	private float updateTime;


	#region Objects

	public GameObject mainMenuObj;
	public GameObject hudLayer;
	public GameObject tournamentMenu;
	public GameObject teamSelectionObj;
	public GameObject batsmanSelectionObj;
	public GameObject endOfTheOverObj;
	public MatchResult matchCompletedObj;
	public Text gameInfo;
	public GameObject exitConfirmationObj;
	public TournamentSchedule iplSchedule;
	public GameObject challengeComplete;

	#endregion

	// Use this for initialization
	void Awake () {
		setMenuState (MenuStates.MENU_STATE_SPLASH);
		updateTime = 0f;

		hudLayer.SetActive (false);
		matchCompletedObj.gameObject.SetActive (false);
		tournamentMenu.SetActive (false);
		teamSelectionObj.SetActive (false);
		exitConfirmationObj.SetActive (false);
		batsmanSelectionObj.SetActive (false);
		endOfTheOverObj.SetActive (false);
		challengeComplete.SetActive (false);

		GooglePlayGames.PlayGamesPlatform.Activate ();
	}
	
	// Start
	void Start () {
	}
	
	// Update
	void Update () {
		switch (currentMenuState) {
			case MenuStates.MENU_STATE_SPLASH:
				// Although updateTime is counted here, the setup does not wait for it; the state
				// changes to the main menu within this same frame.
				updateTime += Time.deltaTime;
					GameManager.getInstance ().setGameMode (GameManager.GameModes.IPL_2017);
					GameManager.getInstance()._rmsManager.loadUserGameData();
					// The schedule must exist before the saved tournament is loaded and checked,
					// because resumeTournament works on it.
					GameManager.getInstance ().GetComponent<TournamentManager> ().makeTournamentSchedule (iplSchedule);
					GameManager.getInstance().GetComponent<TournamentManager>().loadTournamentRms();
					if(GameManager.getInstance().GetComponent<TournamentManager>().isRmsAvailable()){
						//resume old tournament
						GameManager.getInstance().GetComponent<TournamentManager>().resumeTournament();
					}
					setMenuState(MenuStates.MENU_STATE_MAINMENU);

					// The authentication result is written to gameInfo as the text of the bool,
					// either True or False.
					Social.localUser.Authenticate((bool success) => {
						gameInfo.text = "" + success; 
					});
					mainMenuObj.GetComponent <MainMenu>().showMainMenu();
				break;
			case MenuStates.MENU_STATE_MAINMENU:
				if(Input.GetKeyDown(KeyCode.Escape)){
					// An interstitial ad is shown only when the confirmation is being opened.
					// Either way, the line after this block flips the panel's visibility.
					if(exitConfirmationObj.activeInHierarchy){
					}
					else{
						GameManager.getInstance().showInterstitialAd();
					}
					exitConfirmationObj.SetActive(!exitConfirmationObj.activeInHierarchy);
				}
				break;
			case MenuStates.MENU_STATE_INGAME_INFO:
			case MenuStates.MENU_STATE_INGAME:
				if(Input.GetKeyDown(KeyCode.Escape)){
					// The game is paused before the exit confirmation appears, and it is resumed
					// when a second Escape closes the panel.
					if(!exitConfirmationObj.activeInHierarchy){
						GameManager.getInstance().onPause();
						exitConfirmationObj.SetActive(true);
						GameManager.getInstance().showInterstitialAd();
					}
					else{
						GameManager.getInstance().onResume();
						exitConfirmationObj.SetActive(false);
					}
				}
				break;
		}
	}

	public void showExitConfirmation(){
		GameManager.getInstance().onPause();
		exitConfirmationObj.SetActive (true);
	}

	public void startTournamentSchedule(){
		GameManager.getInstance ().setGameMode (GameManager.GameModes.IPL_2017);
		GameManager.getInstance ().GetComponent<TournamentManager> ().makeTournamentSchedule (iplSchedule);
	}

	public void showTeamSelction(){
		teamSelectionObj.GetComponent <TeamSelection> ().showteamSelection ();
	}

	public void enterTournamentMenu(){
		tournamentMenu.GetComponent <TournamentMenu> ().showTournamentMenu ();
	}
	
	public void onStartFromMainMenu(){
		GameManager.getInstance ().setGameMode (GameManager.GameModes.LEGEND_BATTING);
		GameManager.getInstance ().setUserTeamName (TournamentManager.TournamentTeamIds.YOUR_TEAM);
		startNextMatch ();
	}

	public void startNextMatch(){
		// A fresh game is started before the mode-specific match is built, so the match setup
		// works on reset game state.
		GameManager.getInstance ().startNewGame ();
		mainMenuObj.SetActive (false);
		switch (GameManager.getInstance ().getGameMode ()) {
		case GameManager.GameModes.IPL_2017:
			GameManager.getInstance ().GetComponent<TournamentManager> ().makeATournamentMatch ();
			hudLayer.GetComponent<HudLayer>().showInfo();
			break;
		case GameManager.GameModes.LEGEND_BATTING:
			GameManager.getInstance().GetComponent<MatchMaker>().makeAMatch();
			hudLayer.GetComponent<HudLayer>().showInfo();
			break;
		case GameManager.GameModes.CAREER:
			// If the career challenge is already completed, the challenge panel is shown instead
			// of a match. The menu state still becomes in-game info.
			if(GameManager.getInstance().getIsChallengeCompleted()){
				challengeComplete.GetComponent <ChallengeComplete>().showChallengeComplete();
			}
			else{
				GameManager.getInstance().GetComponent<MatchMaker>().makeAMatch();
				hudLayer.GetComponent<HudLayer>().showInfo();
			}
			break;
		}
		setMenuState (MenuStates.MENU_STATE_INGAME_INFO);
	}

	public void showMatchCompleted(){
		matchCompletedObj.showMatchResult ();
	}

	public void gotoHome(){
		// Calling this from the main menu quits the application; anywhere else it hides the game
		// panels and returns to the menu.
		if (mainMenuObj.activeInHierarchy) {
			Application.Quit();
		}
		else{
			mainMenuObj.SetActive(true);
			hudLayer.SetActive(false);
			GameManager.getInstance()._scoreBar.gameObject.SetActive(false);
			matchCompletedObj.gameObject.SetActive(false);
			setMenuState (MenuStates.MENU_STATE_MAINMENU);
		}
	}
	public void showHomeMenu(){
		// Unlike gotoHome, this hides the banner ad and leaves the HUD and score bar as they are.
		GameManager.getInstance().hideBannerAd();
		mainMenuObj.SetActive(true);
		setMenuState (MenuStates.MENU_STATE_MAINMENU);
	}
	public void showEndOfTheOver(){
		endOfTheOverObj.GetComponent <EndOfTheOver> ().showEndOfTheOver ();
	}
	public void showBatsmanSelection(){
		batsmanSelectionObj.GetComponent <BatsmanSelection> ().showBatsmanSelection ();
	}
	#region MENU_STATES

	void setMenuState(MenuStates state){
		currentMenuState = state;
	}

	private enum MenuStates{
		MENU_STATE_SPLASH,
		MENU_STATE_MAINMENU,
		MENU_STATE_INGAME_INFO,
		MENU_STATE_INGAME,
	}

	#endregion
}
