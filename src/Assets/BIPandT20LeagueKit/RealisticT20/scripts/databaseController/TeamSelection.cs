/*
 * Drives the team picker panel. Opening it selects the default team, each tap moves the highlight
 * and pushes the chosen team id to TournamentManager, and Play starts the tournament and then the
 * first match.
 */
using UnityEngine;

public class TeamSelection : MonoBehaviour {

	private TournamentManager.TournamentTeamIds userTeam;
	private TeamInfo selectedTeam;
	public GameObject selectionIndicator;
	public TeamInfo defaultTeam;
	public void showteamSelection()
	{
		userTeam = defaultTeam.teamId;
		this.gameObject.SetActive (true);
		GameManager.getInstance ().GetComponent<TournamentManager> ().setUserTeam (userTeam);
		onTeamSelect (defaultTeam);
	}
	public void onPlaybtn()
	{
		this.gameObject.SetActive (false);

		// The tournament is started first, then the user and opponent team names are copied into
		// GameManager, and only after that is the next match launched.
		GameManager.getInstance ().GetComponent<TournamentManager> ().startTournament ();
	   	    // its playing with user selected team
	        GameManager.getInstance().setUserTeamName(GameManager.getInstance().GetComponent<TournamentManager>().getUserSelectedTeam());
	        GameManager.getInstance().setOpponentTeamName("" + GameManager.getInstance().GetComponent<TournamentManager>().getOpponentTeam());
	        GameManager.getInstance().GetComponent<UIController>().startNextMatch();
	
	}
	
	public void onTeamSelect(TeamInfo team)
	{
	    selectedTeam = team;
	    selectionIndicator.transform.position = team.gameObject.transform.position;
		userTeam = selectedTeam.teamId;
		GameManager.getInstance ().GetComponent<TournamentManager> ().setUserTeam (userTeam);
	}
	public void onBackBtn()
	{
		this.gameObject.SetActive (false);
		GameManager.getInstance().GetComponent<UIController>().showHomeMenu();
	}
}
