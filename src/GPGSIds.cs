/// <summary>
/// Holds the same two leaderboard identifier constants as EndlessBounceIDS, with identical names
/// and values.
/// </summary>
public static class GPGSIds{

	public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
	public const string leaderboard_top_multipliers = "LEADERBOARD_TOP_MULTIPLIERS_ID";

}
