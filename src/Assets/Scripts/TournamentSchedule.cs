using UnityEngine;

//small class which defines the team ids to handle and check with the tournament for standings and other attributes
public class TournamentSchedule : MonoBehaviour {

	public TournamentManager.TournamentTeamIds[] participnats;
	public MatchSchedule [] schedule;
	public int totalTournamentGroups;
	public int totalTournamentMatches;
	public int totalLeagueMatches;
	public int eliminatorMatches;
	public int totalQuailifierMatches;

	[System.Serializable]
	public struct MatchSchedule
	{
		public TournamentManager.TournamentTeamIds team1;
		public TournamentManager.TournamentTeamIds team2;
	}
}
