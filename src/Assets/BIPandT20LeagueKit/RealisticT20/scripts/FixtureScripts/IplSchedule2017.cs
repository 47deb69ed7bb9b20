/*
 * Component that only holds a team-id array and a jagged array of team-id rows, with no behavior.
 */
using UnityEngine;
public class IplSchedule2017 : MonoBehaviour
{
	
	public TournamentManager.TournamentTeamIds[] participnats;
	public TournamentManager.TournamentTeamIds[][] tournamentSchedule;
	
}
