/*
 * Main menu that routes each button through the GameManager singleton and its sibling components:
 * TournamentManager, UIController, MultiplayerManager and the RMS manager. When shown, it uses the
 * saved isGameLaunched flag to choose between a one-time info panel and the start button. The
 * tournament button resumes saved tournament data into the fixtures screen, or opens team
 * selection when none is stored. The career button loads career data and starts a match directly,
 * and the multiplayer button hands off to MultiplayerManager.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    
    public GameObject gameInfo;
    public GameObject startBtn;

    void Awake()
    {
    }


    void Start()
    {
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space))
        {
        }
    }

    public void showMainMenu()
    {
        this.gameObject.SetActive(true);
        if (GameManager.getInstance()._rmsManager.userGameData.isGameLaunched)
        {
            startBtn.SetActive(true);
            gameInfo.SetActive(false);
        }
        else
        {
            startBtn.SetActive(false);
            gameInfo.SetActive(true);		
        }
    }
    public void onTapOnInfo()
    {
        startBtn.SetActive(true);
        gameInfo.SetActive(false);
		// The flag is saved at once, so after the first tap later showMainMenu calls go straight
		// to the start button.
		GameManager.getInstance()._rmsManager.userGameData.isGameLaunched= true;
		GameManager.getInstance()._rmsManager.SaveData ();
	}
    public void likeUsOnFacebook()
    {
        // Opens an external page in the system browser or app, leaving the game.
        Application.OpenURL("https://www.facebook.com/example-game-studio");             
    }	

    //use this method for Main Menu IPLPlay Button
    public void onIplPlayBtn()
    {
        GameManager.getInstance().hideBannerAd();
        GameManager.getInstance().setGameMode(GameManager.GameModes.IPL_2017);
        // With saved tournament data, user and opponent teams are restored from it before the
        // fixtures appear; without it, team selection begins a fresh setup.
        if (GameManager.getInstance().GetComponent<TournamentManager>().isRmsAvailable() )
        {
            this.gameObject.SetActive(false);
            GameManager.getInstance().setUserTeamName(GameManager.getInstance().GetComponent<TournamentManager>().getUserSelectedTeam());
            // The opponent is passed as a string by concatenating with an empty string, while the
            // user team is passed as returned.
            GameManager.getInstance().setOpponentTeamName("" + GameManager.getInstance().GetComponent<TournamentManager>().getOpponentTeam());
            showFixtures();
        }
        else
        {
            GameManager.getInstance().GetComponent<UIController>().showTeamSelction();
        }



    }
    public void showFixtures()
    {
        GameManager.getInstance().hideBannerAd();
        GameManager.getInstance().GetComponent<UIController>().enterTournamentMenu();
    }

    public void onCareerBtn()
    {

        GameManager.getInstance()._rmsManager.loadUserCareerData();
        GameManager.getInstance().setGameMode(GameManager.GameModes.CAREER);
        GameManager.getInstance().setUserTeamName(TournamentManager.TournamentTeamIds.YOUR_TEAM);
        // The played-match counter is reset before the first career match is started.
        GameManager.getInstance().resetTotalPlayedMatches();
        GameManager.getInstance().GetComponent<UIController>().startNextMatch();
    }

    //Use this for Multiplayer Play Btn
    public void onMultiplayerBtn()
    {
        GameManager.getInstance().GetComponent<MultiplayerManager>().makeAMultiplayerMatch();
    }
}
