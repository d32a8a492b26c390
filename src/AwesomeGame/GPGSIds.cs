/*
 * Groups string constants, one per leaderboard or achievement key, so code can name a key instead
 * of repeating its literal; gPlugin's achievement, achievementInc and leaderBoard methods each
 * take a string key as their first argument.
 */
namespace AwesomeGame
{
    /// <summary>
    /// Being const, each value is copied into the calling code at compile time, so a changed value
    /// needs its callers rebuilt.
    /// </summary>
    public static class GPGSIds
    {
        public const string leaderboard_online_game = "LEADERBOARD_ONLINE_GAME_ID";
        public const string achievement_computer_wrecked = "ACHIEVEMENT_COMPUTER_WRECKED_ID";
        public const string achievement_online_gamer = "ACHIEVEMENT_ONLINE_GAMER_ID";
        public const string achievement_online_ludo_master = "ACHIEVEMENT_ONLINE_LUDO_MASTER_ID";
        public const string achievement_kick_them_all = "ACHIEVEMENT_KICK_THEM_ALL_ID";
        public const string achievement_hardcore_offline_gamer = "ACHIEVEMENT_HARDCORE_OFFLINE_GAMER_ID";
        public const string achievement_hardcore_online_gamer = "ACHIEVEMENT_HARDCORE_ONLINE_GAMER_ID";
        public const string achievement_triple_six = "ACHIEVEMENT_TRIPLE_SIX_ID";
        public const string achievement_offline_gamer = "ACHIEVEMENT_OFFLINE_GAMER_ID";
        public const string leaderboard_offline_game = "LEADERBOARD_OFFLINE_GAME_ID";
    }
}
