/*
 * Tags a GameObject with one team id, which can be set in the Inspector.
 */
using UnityEngine;

public class TeamInfo : MonoBehaviour {
	public TournamentManager.TournamentTeamIds teamId;
	
	
	
}
