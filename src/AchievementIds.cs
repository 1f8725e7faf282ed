/*
 * Holds string constants for five achievement identifiers and one leaderboard identifier, so
 * callers refer to them by field rather than repeating literals.
 */
using UnityEngine;

public static class AchievementIds
{
    public const string achievement_scholar = "ACHIEVEMENT_SCHOLAR_ID";
    public const string achievement_master = "ACHIEVEMENT_MASTER_ID";
    /// <summary>
    /// This is the only leaderboard identifier; every other constant here names an achievement.
    /// </summary>
    public const string leaderboard_leaders = "LEADERBOARD_LEADERS_ID";
    public const string achievement_learner = "ACHIEVEMENT_LEARNER_ID";
    public const string achievement_graduate = "ACHIEVEMENT_GRADUATE_ID";
    public const string achievement_topper = "ACHIEVEMENT_TOPPER_ID";
}
