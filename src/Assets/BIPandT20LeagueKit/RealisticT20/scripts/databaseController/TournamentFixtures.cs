/*
 * Builds a paged fixtures list under tablesContainer and keeps it in step with TournamentManager.
 * createFixtures trims the container back to its first table and row, clones rows and hidden
 * tables to fit the schedule, then calls refreshFixturesData. That method fills every row in order
 * and shows only the table holding the current match, and the arrow buttons then page through the
 * tables with wrap-around.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TournamentFixtures : MonoBehaviour {
	public GameObject fixtureTable;
	public GameObject fixtureRow;
	public int totalRowsPerTable = 6;
	public GameObject tablesContainer;

	private List<GameObject> fixtureTablesList;
	int currentActiveTable ;
	public void createFixtures()
	{
		if (fixtureTablesList == null) {
			fixtureTablesList = new List<GameObject>();
		} else {
			fixtureTablesList.Clear();
		}
		// DestroyImmediate is used rather than Destroy so the child counts read below and in
		// refreshFixturesData already exclude the removed objects; child 0 is kept as the template
		// table and row 0 as its template row.
		if (tablesContainer.transform.childCount > 1) {
			for (int i = tablesContainer.transform.childCount - 1 ; i > 0; i--) {
				DestroyImmediate (tablesContainer.transform.GetChild (i).gameObject);
			}
		}
		Transform firstTableTransform = tablesContainer.transform.GetChild (0);
		fixtureTablesList.Add (firstTableTransform.gameObject);
		if (firstTableTransform.childCount > 1) {
			for (int i = firstTableTransform.childCount - 1 ; i > 0; i--) {
				DestroyImmediate (firstTableTransform.GetChild (i).gameObject);
			}
		}
		TournamentSchedule schedule = GameManager.getInstance ().GetComponent<TournamentManager> ().getTournamentSchedule();
		
		int totalMatches = schedule.totalTournamentMatches;
		// Integer division: 30 matches with 6 rows per table gives 5 tables, while 32 matches also
		// gives 5.
		int totalTables = totalMatches / totalRowsPerTable;
		// The kept row plus totalRowsPerTable-1 clones fills the first table; the extra tables
		// start hidden.
		for (int i = 0 ; i < (totalRowsPerTable-1); i++) {
			Instantiate<GameObject> (fixtureRow, firstTableTransform);
		}
		for (int i = 0 ; i < (totalTables-1); i++) {
			GameObject tableObj = Instantiate<GameObject> (fixtureTable, tablesContainer.transform);
			tableObj.SetActive(false);
			fixtureTablesList.Add (tableObj);
		}
		refreshFixturesData ();
	}
	public void refreshFixturesData()
	{
		TournamentSchedule schedule = GameManager.getInstance().GetComponent<TournamentManager>().getTournamentSchedule();
		TournamentManager  tournamentManager = GameManager.getInstance ().GetComponent<TournamentManager> ();
		 List<TournamentManager.TournamentTeamIds>  matchWinners = tournamentManager.getTournamentMatchWinners ();
		// One running index numbers matches from 0 across all tables and indexes both the schedule
		// and the winners list; rows past the winners count get blank result text.
		int currentMatchId = 0;
		for (int i = 0; i < tablesContainer.transform.childCount ; i++) {
			Transform tableTransform = tablesContainer.transform.GetChild (i);
			for (int j = 0 ; j < tableTransform.childCount ; j++) {
				Transform rowTransform = tableTransform.GetChild (j);
				rowTransform.GetChild (0).GetComponent<Text> ().text ="" + currentMatchId;
				rowTransform.GetChild (1).GetComponent<Text> ().text = schedule.schedule [currentMatchId].team1 +" vs " + schedule.schedule [currentMatchId].team2 ;
				if (currentMatchId < matchWinners.Count) {
					rowTransform.GetChild (2).GetComponent<Text> ().text = matchWinners [currentMatchId] +" Won The Match";
				} else {
					rowTransform.GetChild (2).GetComponent<Text> ().text = "";
				}
				currentMatchId++;

			}
			tableTransform.gameObject.SetActive (false);
		}
		showCurrentTable (false);
		// With 6 rows per table, current match index 13 selects table 2, the third one.
		currentActiveTable = tournamentManager.getCurrentMatchIndex () / totalRowsPerTable;
		showCurrentTable (true);
	}
	void showCurrentTable(bool canshow)
	{
		tablesContainer.transform.GetChild(currentActiveTable).gameObject.SetActive(canshow);
		
	}
	public void onRightBtn()
	{
		showCurrentTable (false);
		currentActiveTable++;
		if (currentActiveTable > (tablesContainer.transform.childCount - 1)) {
			currentActiveTable =0;
		}
		
		showCurrentTable (true);
	}
	public void onLeftBtn()
	{
		showCurrentTable (false);
		currentActiveTable--;
		if (currentActiveTable <0) {
			currentActiveTable =tablesContainer.transform.childCount-1;
		}
		
		showCurrentTable (true);
	}
}
