/*
 * Sends named analytics events through HApi, grouped by screen. Each event carries two category
 * parameters: st1 is always gameplay, and st2 is result or goal. Each event then adds its own
 * values. JoinInts packs the streak, quest and goal or progress numbers into one underscore-joined
 * string, so a goal screen for streak 2, quest 3 and goal 10 reports quest as 2_3_10.
 */
namespace ChooChoo {
    using System;

    using CalsaLio.API;

public class CustomAnalytics {
        public class Result {
            static readonly string st_1 = "gameplay";
            static readonly string st_2 = "result";

            /// <summary>
            /// Both strings share the streak_quest prefix and differ only in the last part, goal
            /// versus progress.
            /// </summary>
            public static void ResultScreenShown (int streak, int quest, int progress, int goal) {
                HApi.Utils.SendAnalyticsEvent("result_screen_shown", new AnalyticsParamData("st1", st_1),
                new AnalyticsParamData("st2", st_2),
                new AnalyticsParamData("quest", JoinInts (streak, quest, goal)),
                new AnalyticsParamData("progress", JoinInts (streak, quest, progress)));
            }
        }

        public class Goal {
            static readonly string st_1 = "gameplay";
            static readonly string st_2 = "goal";
            public static void GoalSetCompleted (int streak) {
                // quest_set carries the streak as a plain int, not a joined string.
                HApi.Utils.SendAnalyticsEvent("goal_set_completed", new AnalyticsParamData("st1", st_1),
                new AnalyticsParamData("st2", st_2),
                new AnalyticsParamData("quest_set", streak));
            }

            public static void RewardClaimClicked (int streak) {
                HApi.Utils.SendAnalyticsEvent("reward_claim_clicked", new AnalyticsParamData("st1", st_1),
                new AnalyticsParamData("st2", st_2),
                new AnalyticsParamData("quest_set", streak));
            }

            public static void GoalScreenShown (int streak, int quest, int goal) {
                HApi.Utils.SendAnalyticsEvent("goal_screen_shown", new AnalyticsParamData("st1", st_1),
                new AnalyticsParamData("st2", st_2),
                new AnalyticsParamData("quest", JoinInts (streak, quest, goal)));
            }

            public static void GoalScreenOk () {
                HApi.Utils.SendAnalyticsEvent("goal_screen_ok", new AnalyticsParamData("st1", st_1),
                new AnalyticsParamData("st2", st_2));
            }
        }

        /// <summary>
        /// Adds a separator after every number except the last; an empty array gives an empty
        /// string, and a single value gives just that number, such as 7.
        /// </summary>
        static string JoinInts (params int [] ints) {
            string c = String.Empty;
            char sep = '_';
            for (int i = 0; i < ints.Length; i++) {
                c += ints [i];
                if (i < ints.Length - 1) {
                    c += sep;
                }
            }
            return c;
        }
    }
}
