/// <summary>
/// Holds two leaderboard identifier strings as compile-time constants, one for top scores and one
/// for top multipliers.
/// </summary>
public static class EndlessBounceIDS{

	public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
	public const string leaderboard_top_multipliers = "LEADERBOARD_TOP_MULTIPLIERS_ID";

}
