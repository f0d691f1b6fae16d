//Google Play Services


public static class GPGSIds
{
	/// <summary>
	/// Each constant is the string identifier of one achievement or of the high-score leaderboard,
	/// exposed as compile-time constants so callers need no instance.
	/// </summary>
	public const string achievement_garbage_on_wheels = "YOUR_ACHIEVEMENT_ID_GARBAGE_ON_WHEELS";
	public const string achievement_master_of_cleanliness = "YOUR_ACHIEVEMENT_ID_MASTER_OF_CLEANLINESS";
	public const string achievement_star_driver = "YOUR_ACHIEVEMENT_ID_STAR_DRIVER";
	public const string leaderboard_high_score = "YOUR_LEADERBOARD_ID_HIGH_SCORE";
	public const string achievement_city_cleaner = "YOUR_ACHIEVEMENT_ID_CITY_CLEANER";
	public const string achievement_trash_man = "YOUR_ACHIEVEMENT_ID_TRASH_MAN";
	
}
