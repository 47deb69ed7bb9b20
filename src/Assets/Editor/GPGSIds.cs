/*
 * Collects the achievement identifiers as string constants in one static class, so code that
 * unlocks or reports achievements can refer to them by field name.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;


public static class GPGSIds {
	public const string achievement_the_high_scorer = "ACHIEVEMENT_ID_THE_HIGH_SCORER";
	public const string achievement_the_legend_batsman = "ACHIEVEMENT_ID_THE_LEGEND_BATSMAN";
	public const string achievement_the_batsman = "ACHIEVEMENT_ID_THE_BATSMAN";
	public const string achievement_score_1000_runs = "ACHIEVEMENT_ID_SCORE_1000_RUNS";
	public const string achievement_match_winner = "ACHIEVEMENT_ID_MATCH_WINNER";
}
