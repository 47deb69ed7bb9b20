/*
 * Runs a tournament in which scheduled matches without the player's team are simulated at random
 * and the player's own matches are handed to the game, with results fed back through
 * setUserMatchWinner. makeTournamentSchedule copies a TournamentSchedule's participants and phase
 * counts, splits the participants into equal groups and gives each a zeroed standings entry.
 * startTournament then walks the schedule from currentMatchIndex until it reaches a match for the
 * player's team or the final is done. After each result the standings and group rankings are
 * refreshed, and when the match index reaches a phase boundary a hook writes the next playoff
 * fixtures into the shared schedule from rankings or earlier winners. Progress is copied into a
 * serializable record and written through RmsManager, and resumeTournament restores it and replays
 * the hooks to rebuild the playoff fixtures.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class TournamentManager : MonoBehaviour {

	/// <summary>
	/// Participant identifiers; values count up from 0 in declaration order and are what the
	/// schedule, the winner list and the saved record store for a team.
	/// </summary>
	public enum TournamentTeamIds {BANGLORE = 0,CHENNAI,DELHI,GUJARATH,HYDERABAD,KOLKATA,MUMBAI,PUNE,PUNJAB,QUALIFIER_1,QUALIFIER_2,TBD,CANADA,IRELAND,NETHERLANDS,AFGHANISTHAN,KENYA,
		ZIMBABWE,WEST_INDIES,PAKISTAN,BANGLADESH,SRILANKA,ENGLAND,INDIA,NEWZEALAND,SOUTH_AFRICA,AUSTRALIA,YOUR_TEAM};
	/// <summary>
	/// Chooses how the phase hooks fill the playoff fixtures; makeTournamentSchedule is the only
	/// place it is assigned, always to SEMI_FINAL_ELIMINATOR.
	/// </summary>
	private enum TournamentType {DIRECT_FINAL = 0,SEMI_FINAL,SEMI_FINAL_ELIMINATOR,QUARTER_FINAL};
	/// <summary>
	/// Per-team running totals. Being a struct, an entry read from a list is a copy, so an update
	/// must write the modified copy back into the list, as updateTournamentStandings does.
	/// </summary>
	[System.Serializable]
	private struct TournamentStandings
	{
		public int points;   //Stores standings points
		public int matchesWon; //stores matches won
		public int matchesLose; //stores lose count
		public int runsScored; //stores sum of runs scored
		public int ballsPlayed; //stores sum of balls played by team while batting
		public int ballsBowled; //stores sum of balls played by team while bowling
		public int runsGiven; // stores sum of runs given while bowling
		public int matchesPlayed; 

	}
	public struct CricketTeam
	{
		public TournamentTeamIds teamId;
		public string teamName;
	}	
	/// <summary>
	/// One entry per participant, in the same order as tournamentParticipantIds, so getTeamIndex
	/// results index it directly and group p occupies a consecutive block of group-size entries.
	/// </summary>
	private List<TournamentStandings> tournamentStatistics;  //Stores Tournament statstics 
	private List<TournamentStandings> qualifierStatistics; //Stores Qualifier Statstics

	bool isTournamentCompleted; //whether tournament is completied or not
	int tournamentOvers;  //number of overs this tournament has
	int totalQuarterFinalMatches; // quarter final matches depends on no. of participants this tournament has
	TournamentType currentTournamentType; //stores information about tournament type
	TournamentRMSData currentTournamentRms;  //RMS data structure 
	List<TournamentTeamIds> tournamentParticipantIds; //Stores only participants ids from the list providing participants information for the tournament
	List<List<TournamentTeamIds>> tournamentGroupTeams; //stores teams in each group is taken from participnats list
	List<List<TournamentTeamIds>> qualifierGroupTeams; // stores qualifierteams in qualifier group
	/// <summary>
	/// For each group, the within-group positions of its teams ordered best first; adding the sizes
	/// of earlier groups turns a position into an index into tournamentParticipantIds.
	/// </summary>
	List<List<int>> tournamentRankings; // stores current group rankings
	List<List<int>> qualifierRankings; // stores group teams rankings
	/// <summary>
	/// Winner of every finished match, appended in play order, so an entry's index equals the
	/// schedule index of that match; the playoff hooks read earlier results from it by position.
	/// </summary>
	List<TournamentTeamIds> tournamentMatchWinners; // stores winner ids of each match of the tournament
	List<TournamentTeamIds> qualifierParticipantIds; //Stores only qualifiers participants ids from the list providing participants information for the tournament
	/// <summary>
	/// Schedule index of the next match to play; it also counts finished matches and is compared
	/// against the cumulative phase counts to detect when a phase ends.
	/// </summary>
	int currentMatchIndex; // stores current match index
	/// <summary>
	/// Number of groups the participants are split into, copied from the schedule.
	/// </summary>
	int totalTournamentGroups; //stores totalparticipants
	int totalQualifierGroups; // stores totla qualifier groups
	int totalTournamentMatches; // stores total tournament matches
	int totalLeagueMatches; // stores number of leagues matches
	int eliminatorMatches; //stres number of eliminator matches  
	int totalQuailifierMatches; //stores number of qualifier matches 
	TournamentSchedule currentTournamentSchedule; // stores current tournament schedule information

	/// <summary>
	/// Key used by saveTournamentRms and loadTournamentRms; it is set in makeTournamentSchedule, so
	/// that must run before loading.
	/// </summary>
	string tournamentRmsFile; //where to store data in rms
	TournamentTeamIds userSelectedTeam; // current user selected team
	TournamentTeamIds opponentTeam; //current user opponent team

	//currentTournamentSchedule.schedule is an list containig pairs of data defining {team1 Ids, team2 Ids}

	// EACH WINNING MATCH ==.  2 point

	public void makeTournamentSchedule(TournamentSchedule schedule)
	{
		//initialize the current tournamnet datastructers
		currentTournamentType = TournamentType.SEMI_FINAL_ELIMINATOR;
		// Overs drive the simulated scores: with 20 overs each side is credited 120 balls.
		tournamentOvers = 20;
		// Fresh save record; its lists start empty and are replaced by the live lists on the first
		// saveTournamentRms.
		currentTournamentRms = new TournamentRMSData();
		currentTournamentRms.qualifierStatistics = new List<TournamentStandings>();
		currentTournamentRms.tournamentMatchWinners = new List<TournamentTeamIds>();
		currentTournamentRms.tournamentStatistics = new List<TournamentStandings>();
		tournamentRmsFile = "tournament_ipl_2017"; 
		//Using the current maked schedule for the tournament
		currentTournamentSchedule = schedule;
		tournamentParticipantIds = new List<TournamentTeamIds>();
		tournamentGroupTeams = new List<List<TournamentTeamIds>> ();
		tournamentMatchWinners = new List<TournamentTeamIds> ();
		qualifierGroupTeams = new List<List<TournamentTeamIds>>();
		qualifierParticipantIds = new List<TournamentManager.TournamentTeamIds>();
		tournamentStatistics = new List<TournamentStandings>();
		qualifierStatistics = new List<TournamentStandings>();
		totalQuailifierMatches = schedule.totalQuailifierMatches;
		totalLeagueMatches = schedule.totalLeagueMatches;
		totalTournamentMatches = schedule.totalTournamentMatches;
		totalTournamentGroups = schedule.totalTournamentGroups;
		// Group size is totalParticipants / totalTournamentGroups with integer division, e.g. 8
		// teams in 2 groups gives groups of 4; participants past the last full group still get ids
		// and stats but join no group.
		int totalParticipants = schedule.participnats.Length;
		int perGroupTeams = 0;
		int groupIndex = 0;
		eliminatorMatches = schedule.eliminatorMatches;

		//stores teams
		List<TournamentTeamIds> teams  = new List<TournamentTeamIds>();
		List<int> ranks = new List<int>();
		tournamentRankings = new List<List<int>>();
		qualifierRankings = new List<List<int>>();
		for (int i = 0; i < totalParticipants; ++ i) {
			// These starting ranks are placeholders; updateGroupRankings clears and rebuilds
			// tournamentRankings on its first call.
			ranks.Add(perGroupTeams);
			//team index
			teams.Add (schedule.participnats [i]);
			tournamentParticipantIds.Add(schedule.participnats[i]);
			perGroupTeams++;
			// A group closes when it reaches the group size; its team list is stored and a new one
			// is started.
			if (perGroupTeams == totalParticipants / totalTournamentGroups) {
				tournamentRankings.Add(ranks);
				tournamentGroupTeams.Add (teams);
				teams = new List<TournamentTeamIds> ();
				perGroupTeams = 0;
				groupIndex++;
			}


			//standings data structure
			TournamentStandings t;
			t.ballsBowled = 0;
			t.ballsPlayed = 0;
			t.matchesLose = 0;
			t.matchesPlayed = 0;
			t.matchesWon = 0;
			t.points = 0;
			t.runsGiven = 0;
			t.runsScored = 0;
			tournamentStatistics.Add(t);
			// Struct assignment copies the zeroed entry, so the qualifier and tournament lists
			// hold separate values.
			TournamentStandings q = t; //CLone 
			qualifierStatistics.Add(q);
		}
	}
	public TournamentSchedule getTournamentSchedule()
	{
		return currentTournamentSchedule;
	}
	public void saveData() {
		RmsManager.SaveData("testdata", currentTournamentRms);
	}
	public void startTournament()
	{
		// Simulates matches in schedule order from currentMatchIndex and stops at the first match
		// involving userSelectedTeam, leaving opponentTeam set for makeATournamentMatch, or once
		// the final has been recorded; progress is then saved as available.
		bool isNoUserMatch = true;//stores whether its a user taking part in the match or not
		do
		{

			if (currentTournamentSchedule.schedule [currentMatchIndex].team1 == userSelectedTeam) {
				//User Team Paying the match
				isNoUserMatch = false;
				opponentTeam = currentTournamentSchedule.schedule [currentMatchIndex].team2;
			} else if (currentTournamentSchedule.schedule [currentMatchIndex].team2 == userSelectedTeam) {
				//User team paying the match
				isNoUserMatch = false;
				opponentTeam = currentTournamentSchedule.schedule [currentMatchIndex].team1;
			} else {	


				// Neither side is the player's, so a random result is recorded, which also updates
				// the league standings, before the rankings are refreshed.
				TournamentTeamIds winnerId;
				winnerId = decideNonuserMatchWinner (currentTournamentSchedule.schedule [currentMatchIndex].team1, currentTournamentSchedule.schedule [currentMatchIndex].team2);
				tournamentMatchWinners.Add (winnerId); // add winner get ids from tournament participants
				updateGroupRankings ();
				currentMatchIndex ++;
				// The index now counts finished matches, so equality with a cumulative phase count
				// means that phase has just ended; the else-if chain runs at most one hook per
				// match, so when two boundaries coincide only the earlier branch in this order
				// runs.
				if (currentMatchIndex == totalQuailifierMatches) {
					//Update the quailifier rankings
					onQualifierMatchesCompleted ();
				} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches)) {
					//Update the tournamnets schedule for the final matches
					onLeagueMatchesComplepted ();
				} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches + eliminatorMatches)) {
					// E.g. with no qualifiers, 12 league matches, 2 eliminator matches and 16 in
					// all: index 12 fills schedule entries 12 and 13, index 14 fills entry 14 and
					// half the final, index 15 completes the final pairing and index 16 ends the
					// tournament.
					onEliminatorCompleted ();
				} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches)) {
					onQuarterFinalCompleted ();
				} else if (currentMatchIndex == totalTournamentMatches - 1) {
					//Update the semi final schedule matches
					onSemifinalCompleted ();
				} else if (currentMatchIndex == (totalTournamentMatches)){
					onFinalCompleted ();
					// Clearing the flag ends the loop after the final result even though no user
					// match was found.
					isNoUserMatch = false;
				}
			}
		} while(isNoUserMatch);
		// Saved with isAvailable set, so loadTournamentRms and resumeTournament can continue from
		// this match.
		saveTournamentRms (true);
	}
	void onQualifierMatchesCompleted()
	{
	}
	void onLeagueMatchesComplepted()
	{
		// Rebuilding here makes the pairings use the latest standings whichever path called this
		// hook, including resumeTournament.
		updateGroupRankings ();
		switch (currentTournamentType) {

		case TournamentType.DIRECT_FINAL:
			// Playoff fixtures start at index totalQuailifierMatches + totalLeagueMatches and the
			// final is the last schedule entry; here the top two of group 0 go straight to the
			// final.
			currentTournamentSchedule.schedule [totalTournamentMatches - 1].team1 = tournamentParticipantIds [tournamentRankings [0] [0]];
			currentTournamentSchedule.schedule [totalTournamentMatches - 1].team2 = tournamentParticipantIds [tournamentRankings [0] [1]];
			break;
		case TournamentType.SEMI_FINAL:
			//Semifinal 1
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team1 = tournamentParticipantIds [tournamentRankings [0] [0]];
			// tournamentRankings[0].Count is the size of group 0, so adding it turns a group 1
			// position into a participant index; e.g. with groups of 4 and group 1 ranks
			// [2,0,3,1], rank index 1 maps to participant 4 + 0 = 4.
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team2 = tournamentParticipantIds [tournamentRankings [0].Count + tournamentRankings[1][1]];
			//Semifinal 2
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team1 = tournamentParticipantIds [tournamentRankings [0].Count + tournamentRankings [1] [0]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team2 = tournamentParticipantIds [tournamentRankings [0] [1]];
			break;
		case TournamentType.SEMI_FINAL_ELIMINATOR:
			//Semifinal 1
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team1 = tournamentParticipantIds [tournamentRankings [0] [0]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team2 = tournamentParticipantIds [tournamentRankings [0] [1]];

			//Eleminator

			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team1 = tournamentParticipantIds [tournamentRankings [0] [2]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team2 = tournamentParticipantIds [tournamentRankings [0] [3]];

			break;
		case TournamentType.QUARTER_FINAL:
			//Quater Final1
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team1 = tournamentParticipantIds [tournamentRankings [0] [0]];
			// Group 0's first to fourth each meet group 1's fourth to first in turn; groups are
			// built with equal sizes, so rankings[1].Count gives the same offset as
			// rankings[0].Count.
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team2 = tournamentParticipantIds [tournamentRankings [0].Count + tournamentRankings[1][3]];
			//Quater Final2
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team1 = tournamentParticipantIds [tournamentRankings [0] [1]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 1].team2 = tournamentParticipantIds [tournamentRankings [0].Count + tournamentRankings [1] [2]];
			//Quater Final3
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 2].team1 = tournamentParticipantIds [tournamentRankings [0] [2]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 2].team2 = tournamentParticipantIds [tournamentRankings [1].Count + tournamentRankings [1] [1]];
			//Quater Final4
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 3].team1 = tournamentParticipantIds [tournamentRankings [0] [3]];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 3].team2 = tournamentParticipantIds [tournamentRankings [1].Count + tournamentRankings [1][0]];

			break;
		}

	}
	void onQuarterFinalCompleted() {
		switch (currentTournamentType) {
		// The semifinals follow the quarter-finals: the first and last quarter-final winners meet,
		// then the winners of the second and third.
		case TournamentType.QUARTER_FINAL:
			//Semifinal 1
			currentTournamentSchedule.schedule[totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches].team1 = 
				tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches];
			currentTournamentSchedule.schedule[totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches].team2 = 
				tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches - 1];
			//Semifinal2
			currentTournamentSchedule.schedule[totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches + 1].team1 =
				tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches + 1];
			currentTournamentSchedule.schedule[totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches + 1].team2 =
				tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches + 2];
			break;
		}

	}
	void onEliminatorCompleted()
	{
		switch (currentTournamentType) {
		case TournamentType.SEMI_FINAL_ELIMINATOR:
				// Layout after the league: entry q+l is qualifier 1, q+l+1 the eliminator, q+l+2
				// qualifier 2; qualifier 1's winner takes the first final slot.
				currentTournamentSchedule.schedule [totalTournamentMatches - 1].team1 = 
					tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches];
				// The loser of qualifier 1 is whichever side did not win, found by comparing the
				// recorded winner with team1; it meets the eliminator winner in qualifier 2.
				if (tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches]== currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team1) {
					currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches +2].team1 = currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team2;
				} else {
					currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 2].team1 = currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches].team1;
				}
				currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + 2].team2 =
					tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches + 1];
			break;
		}
	}
	void onSemifinalCompleted() { 
		
		switch (currentTournamentType) {
		
		case TournamentType.SEMI_FINAL:
			// For plain semifinals the final is the entry right after the two semifinals, so both
			// winners are read by their match positions.
			int index = 2;
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + index].team1 = tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches];
			currentTournamentSchedule.schedule [totalQuailifierMatches + totalLeagueMatches + index].team2 = tournamentMatchWinners [totalQuailifierMatches + totalLeagueMatches + 1];
			break;
		case TournamentType.SEMI_FINAL_ELIMINATOR:
			// Qualifier 2 is the match just before the final, so its winner, at total - 2 in the
			// winner list, fills the second final slot.
			currentTournamentSchedule.schedule [totalTournamentMatches - 1].team2 = tournamentMatchWinners [totalTournamentMatches - 2];
			break;
		case TournamentType.QUARTER_FINAL:
			// The two semifinals are the last two matches before the final, at positions total - 3
			// and total - 2.
			currentTournamentSchedule.schedule [totalTournamentMatches - 1].team1 = tournamentMatchWinners [totalTournamentMatches - 3];
			currentTournamentSchedule.schedule [totalTournamentMatches - 1].team2 = tournamentMatchWinners [totalTournamentMatches - 2];
			break;



		}
	}
	void onFinalCompleted()
	{
		// Winner-list position equals match index, so reading at the last schedule index gives the
		// final's winner when the final is the last entry; only the log and isTournamentCompleted
		// carry the result outward.
		TournamentTeamIds tournamentWinner = tournamentMatchWinners [currentTournamentSchedule.schedule.Length - 1];
		isTournamentCompleted = true;
		Debug.Log ("tournamentWinner  = " + tournamentWinner);
	}
	public bool getIstournamentCompleted() {
		return isTournamentCompleted;
	}
	void updateGroupRankings()
	{
		// Rebuilds every group's ranking from points: group p's stats are copied from block p *
		// group size, then bubble sorted descending while the same swaps are applied to a list of
		// within-group positions. Only the rankings keep the sorted order; tournamentStatistics is
		// left unchanged.
		tournamentRankings.Clear ();
		for (int p = 0; p < totalTournamentGroups; p++) {
			//For each group
			int totalGroupTeams = tournamentGroupTeams [p].Count;
			List<TournamentStandings> tournamentGroupStatsCopy = new List<TournamentStandings>();
			List<int> groupRanks = new List<int>();


			for (int q = 0; q < totalGroupTeams; q ++) {
				// This offset assumes groups are laid out consecutively at the current group's
				// size, as makeTournamentSchedule builds them.
				tournamentGroupStatsCopy.Add (tournamentStatistics[p * totalGroupTeams + q]);	//Add current gropt standings
				groupRanks.Add (q);									//store ranks
			}
			tournamentRankings.Add (groupRanks);						//add to temporary ranklist


			//blind comparision sort current list
			for (int m = 0; m < totalGroupTeams; m++) {			
				for (int q = 0; q < totalGroupTeams - 1; ++q) {
					if (tournamentGroupStatsCopy[q].points < tournamentGroupStatsCopy[q + 1].points) {
						TournamentStandings temp =  tournamentGroupStatsCopy [q + 1];//swap if less than the condition
						tournamentGroupStatsCopy [q + 1] = tournamentGroupStatsCopy [q];
						tournamentGroupStatsCopy [q] = temp;
						//swap the ranking index to get sorted ranks.
						int tempIndex = tournamentRankings [p] [q + 1];
						tournamentRankings [p] [q + 1] = tournamentRankings [p] [q];
						tournamentRankings [p] [q] = tempIndex;
					}
				}
			}
		}
	}
	public void setUserMatchWinner(bool isUserWon, int winnerRuns, int winnerBalls, int loserRuns, int loserBalls)
	{
		// Records the player's match: winner and loser follow isUserWon, the runs and balls belong
		// to the winning and losing sides, and standings, rankings, match index and phase hooks
		// are updated as in startTournament.
		TournamentTeamIds winner, loser;
		if (isUserWon) {
			winner = userSelectedTeam;
			loser = opponentTeam;
		} else {
			winner = opponentTeam;
			loser = userSelectedTeam;
		}
		tournamentMatchWinners.Add (winner);
		updateTournamentStandings (getTeamIndex (winner), getTeamIndex (loser), winnerRuns, winnerBalls, loserRuns, loserBalls);

		updateGroupRankings (); //Updates the group 
		currentMatchIndex ++;
		// This chain has no final branch; the final is handled by the check after it.
		if (currentMatchIndex == totalQuailifierMatches)
		{
			onQualifierMatchesCompleted ();
		} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches)) {
			onLeagueMatchesComplepted ();
		} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches + eliminatorMatches)) {
			onEliminatorCompleted ();
		} else if (currentMatchIndex == (totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches)) {
			onQuarterFinalCompleted ();
		} else if (currentMatchIndex == totalTournamentMatches - 1) {
			onSemifinalCompleted ();
		}
		// After the final the tournament is closed; otherwise startTournament simulates ahead to
		// the player's next match, saving on the way, and this call then saves again.
		if (currentMatchIndex >= totalTournamentMatches) {
			onFinalCompleted ();
		}else {
			startTournament ();
		}

		saveTournamentRms (true);

	}
	private TournamentTeamIds decideNonuserMatchWinner(TournamentTeamIds team1, TournamentTeamIds team2)
	{
		// Random.Range with int bounds excludes the maximum, so the value is 0 to 9 and each side
		// wins half of the outcomes.
		int victoryWeight = UnityEngine.Random.Range (0, 10);
		TournamentTeamIds winner, loser;
		if (victoryWeight < 5) {
			winner = team1;
			loser = team2;
		} else {
			winner = team2;
			loser = team1;
		}

		//a winner
		int winnerTotalRuns = tournamentOvers * 6 + UnityEngine.Random.Range (0, 30);
		int winnerBalls = tournamentOvers * 6;
		int loserTotalRuns = winnerTotalRuns - UnityEngine.Random.Range (2, 3 + tournamentOvers * 2);
		int loserBalls = tournamentOvers * 6;
		// getTeamIndex turns ids into positions in tournamentStatistics.
		updateTournamentStandings (getTeamIndex (winner), getTeamIndex (loser), winnerTotalRuns, winnerBalls, loserTotalRuns, loserBalls);

		return winner;
	}
	private void updateTournamentStandings(int winnerId, int loserId, int winnerRuns, int winnerBallsPlayed, int loserRuns, int loserBallsPlayed)
	{
		//Playoff matches don't count in the league standings, which the playoffs are drawn from again on resume
		if (currentMatchIndex >= totalQuailifierMatches + totalLeagueMatches)
			return;
		//Winner
		TournamentStandings winnerTournamentGroupStats = tournamentStatistics [winnerId];
		// Each side's runs scored are the other's runs given, and its balls bowled are the other's
		// balls played; only the winner gains points, 2 per win.
		winnerTournamentGroupStats.ballsBowled = tournamentStatistics [winnerId].ballsBowled + loserBallsPlayed;
		winnerTournamentGroupStats.ballsPlayed += winnerBallsPlayed;
		winnerTournamentGroupStats.runsGiven += loserRuns;
		winnerTournamentGroupStats.runsScored += winnerRuns;
		winnerTournamentGroupStats.matchesWon++;
		winnerTournamentGroupStats.points += 2;
		winnerTournamentGroupStats.matchesPlayed++;
		tournamentStatistics [winnerId] = winnerTournamentGroupStats;

		//Loser
		TournamentStandings loserTournamentGroupStats = tournamentStatistics [loserId];
		loserTournamentGroupStats.ballsBowled += winnerBallsPlayed;
		loserTournamentGroupStats.ballsPlayed += loserBallsPlayed;
		loserTournamentGroupStats.matchesLose++;
		loserTournamentGroupStats.runsGiven += winnerRuns;
		loserTournamentGroupStats.runsScored += loserRuns;
		loserTournamentGroupStats.matchesPlayed++;
		tournamentStatistics [loserId] = loserTournamentGroupStats;
	}
	public void resumeTournament(){
		// Restores progress from currentTournamentRms, normally after loadTournamentRms;
		// participants, groups, schedule and phase counts are not in the saved record, so
		// makeTournamentSchedule must have set them up first.
		isTournamentCompleted = currentTournamentRms.isTournamentCompleted; 
		userSelectedTeam = currentTournamentRms.userTeamId;
		currentMatchIndex = currentTournamentRms.currentMatchIndex; 
		tournamentOvers = currentTournamentRms.tournamentOvers;
		tournamentMatchWinners.Clear ();
		tournamentStatistics = currentTournamentRms.tournamentStatistics;
		qualifierStatistics = currentTournamentRms.qualifierStatistics;
		tournamentMatchWinners = currentTournamentRms.tournamentMatchWinners;
		updateGroupRankings ();		

		// Unlike the one-hook chain in startTournament, each boundary already passed is checked
		// with >=, so every earlier hook runs again in phase order and the playoff fixtures are
		// rewritten from the restored standings and winners.
		if (currentMatchIndex >= totalQuailifierMatches) {
			onQualifierMatchesCompleted ();
		} 
		if (currentMatchIndex >= totalQuailifierMatches + totalLeagueMatches) {
			onLeagueMatchesComplepted ();
		} 
		if (currentMatchIndex >= totalQuailifierMatches + totalLeagueMatches + eliminatorMatches) {
			onEliminatorCompleted ();
		} 
		if (currentMatchIndex >= totalQuailifierMatches + totalLeagueMatches + totalQuarterFinalMatches) {
			onQuarterFinalCompleted ();
		}
		if (currentMatchIndex >= totalTournamentMatches - 1) {
			onSemifinalCompleted ();
		}
		// A finished tournament is only marked complete; otherwise play continues up to the
		// player's next match.
		if (currentMatchIndex >= totalTournamentMatches) {
			onFinalCompleted ();
		}else {
			startTournament ();
		}
	}
	private int getTeamIndex(TournamentTeamIds teamId) {
		// Linear search for teamId in tournamentParticipantIds; returns its position, or logs and
		// returns -1 when it is not present.
		bool isSearching = true;
		int teamIndex = 0;
		do {

			if (tournamentParticipantIds[teamIndex] == teamId) {
				isSearching=false;
			} else {
				teamIndex++;
			}
			if (teamIndex >= tournamentParticipantIds.Count) {
				Debug.Log("Team Not exist "+teamId);
				isSearching = false;
				teamIndex = -1;
			}

		} while(isSearching);
		return teamIndex;
	}
	public void loadTournamentRms() {
		// Reads the record stored under tournamentRmsFile; when nothing is returned the current
		// record is kept.
		TournamentRMSData tournamentLoadedRms = (TournamentRMSData)RmsManager.loadUserGameData (tournamentRmsFile);
		if (tournamentLoadedRms != null) {
			currentTournamentRms = tournamentLoadedRms;
			Debug.Log ("Tournament Rms Available = "+currentTournamentRms.isAvailable);
		} else {
			Debug.Log ("No Tournament Rms");
		}
	}
	public bool isRmsAvailable() {
		// Reads the flag of the record in memory, which loadTournamentRms or saveTournamentRms
		// sets.
		return currentTournamentRms.isAvailable;
	}
	public void resetTournament() {
		// Clears progress counters and lists and marks the record unavailable in memory only;
		// nothing is written until saveTournamentRms runs.
		isTournamentCompleted = false;
		tournamentOvers = 20;
		currentMatchIndex = 0;
		totalTournamentGroups = 0;
		totalLeagueMatches = 0;
		totalQuarterFinalMatches = 0;
		eliminatorMatches = 0;
		currentTournamentRms.isAvailable = false;
		tournamentMatchWinners.Clear ();
		tournamentStatistics.Clear ();
		qualifierStatistics.Clear ();
		totalQualifierGroups = 0;
		totalQuailifierMatches = 0;
	}
	public void saveTournamentRms(bool isAvailble) {
		// The lists are stored by reference, so the record shares them with the manager and later
		// changes appear in it; the scalar fields are copied at this moment.
		currentTournamentRms.isAvailable = isAvailble;
		currentTournamentRms.tournamentOvers = tournamentOvers;
		currentTournamentRms.userTeamId = userSelectedTeam;
		currentTournamentRms.currentMatchIndex = currentMatchIndex;
		currentTournamentRms.isTournamentCompleted = isTournamentCompleted;
		currentTournamentRms.tournamentMatchWinners = tournamentMatchWinners;
		currentTournamentRms.tournamentStatistics = tournamentStatistics;
		currentTournamentRms.qualifierStatistics = qualifierStatistics;
		RmsManager.SaveData(tournamentRmsFile, currentTournamentRms);
	}
	public List<TournamentTeamIds> getTournamentMatchWinners(){
		return tournamentMatchWinners;
	}
	public void loadData() {
		// Uses a separate key from tournamentRmsFile, shared with saveData, and falls back to an
		// empty record when nothing is stored.
		currentTournamentRms = (TournamentRMSData)RmsManager.loadUserGameData ("testdata");
		if (currentTournamentRms == null) {
			currentTournamentRms = new TournamentRMSData ();
		}
	}
	public void setUserTeam(TournamentTeamIds team)
	{
		userSelectedTeam = team;
	}
	public TournamentTeamIds getUserSelectedTeam()
	{
		return userSelectedTeam;
	}
	public TournamentTeamIds getOpponentTeam()
	{
		return opponentTeam;
	}
	public int getCurrentMatchIndex()
	{
		return currentMatchIndex;
	}
	public void makeATournamentMatch()
	{
		// Int Random.Range excludes the maximum, so the opponent's total is 150 to 249 runs.
		int opponentRuns = UnityEngine.Random.Range (150, 250); //RANDOM 150 - 250 RUNS
		GameManager.getInstance().setAUserMatch(opponentRuns, currentMatchIndex);
		GameManager.getInstance().setUserTeamName(userSelectedTeam);
		// Concatenating with an empty string turns the enum value into its name.
		GameManager.getInstance().setOpponentTeamName(string.Empty+opponentTeam);
	}
	/// <summary>
	/// Serializable snapshot written and read through RmsManager; it keeps progress and standings
	/// only, not the schedule, groups or participants.
	/// </summary>
	[Serializable]
	class TournamentRMSData{
		public bool isAvailable;
		public TournamentTeamIds userTeamId;
		public int currentMatchIndex;
		public List<TournamentTeamIds> tournamentMatchWinners;
		public List<TournamentStandings> tournamentStatistics;
		public int tournamentOvers;
		public bool isTournamentCompleted;		// to store result of the tournament
		public List<TournamentStandings> qualifierStatistics;
	}
}
