/*
 * Holds string identifiers as compile-time constants: five achievement IDs and one leaderboard ID,
 * grouped under comment headings. Because they are const, each value is copied into the calling
 * code when it compiles, so that code must be recompiled after any value changes.
 */
using UnityEngine;

public static class AndroidConstantsClass
{
    // Achievements
    public const string achievement_first_prize = "YOUR_ACHIEVEMENT_ID_FIRST_PRIZE";
    public const string achievement_my_first_lottery = "YOUR_ACHIEVEMENT_ID_MY_FIRST_LOTTERY";
    public const string achievement_second_prize = "YOUR_ACHIEVEMENT_ID_SECOND_PRIZE";
    public const string achievement_jackpot_winner = "YOUR_ACHIEVEMENT_ID_JACKPOT_WINNER";


    // Leaderboards
    public const string leaderboard_richest_people_in_the_world = "YOUR_LEADERBOARD_ID_RICHEST_PEOPLE";
    public const string achievement_third_prize = "YOUR_ACHIEVEMENT_ID_THIRD_PRIZE";



}
