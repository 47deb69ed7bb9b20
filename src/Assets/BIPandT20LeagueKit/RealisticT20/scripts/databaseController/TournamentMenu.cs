/*
 * Tournament screen that rebuilds the fixture list each time it is shown and offers three exits:
 * play the next match with the saved user and opponent teams, return home, or discard the
 * tournament and pick a team again. Each handler hides this menu before passing control to
 * UIController.
 */
using UnityEngine;

public class TournamentMenu : MonoBehaviour

{
    public TournamentFixtures tournamentFixtures;

    public void showTournamentMenu()
    {
        this.gameObject.SetActive(true);
        tournamentFixtures.createFixtures();
    }
    public void onPlayBtn()
    {
        this.gameObject.SetActive(false);
        // its playing with user selected team
        GameManager.getInstance().setUserTeamName(GameManager.getInstance().GetComponent<TournamentManager>().getUserSelectedTeam());
        // Uses the same team setup as MainMenu.onIplPlayBtn, but goes straight to the match
        // instead of the fixtures.
        GameManager.getInstance().setOpponentTeamName("" + GameManager.getInstance().GetComponent<TournamentManager>().getOpponentTeam());
        GameManager.getInstance().GetComponent<UIController>().startNextMatch();
    }
    public void gotoHome()
    {
        this.gameObject.SetActive(false);
        GameManager.getInstance().GetComponent<UIController>().showHomeMenu();
    }
    public void onNewTournament()
    {
        this.gameObject.SetActive(false);
        startNewTournament();
        GameManager.getInstance().GetComponent<UIController>().showTeamSelction();
    }
    void startNewTournament()
    {
        // Resets the tournament and persists it through saveTournamentRms(false) before a new
        // schedule is generated; onNewTournament then opens team selection.
        GameManager.getInstance().GetComponent<TournamentManager>().resetTournament();
        GameManager.getInstance().GetComponent<TournamentManager>().saveTournamentRms(false);
        GameManager.getInstance().GetComponent<UIController>().startTournamentSchedule();
    }
}
