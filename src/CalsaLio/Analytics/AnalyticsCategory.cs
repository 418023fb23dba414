/*
 * Holds the string vocabulary shared by the analytics commands: event names, the category values
 * written into an event's ST1, ST2 and ST3 slots, parameter keys, and two format patterns. The
 * nested static classes mirror that hierarchy. A top-level constant such as MENU goes in ST1, a
 * constant in Menu such as OPTIONS goes in ST2, and one in Menu.Options such as PROFILE goes in
 * ST3. The class one level deeper, here Menu.Options.Profile, holds the event names for that path.
 * Classes named Params hold parameter keys rather than event names. The commands pass these
 * strings into events unchanged, so renaming a value changes what every report receives.
 */
namespace CalsaLio.Analytics {
    public static class AnalyticsCategory {
        /// <summary>
        /// Top-level values fill the ST1 slot. For example, MONETIZATION is used on every ad video
        /// and banner event, and GAMEPLAY on game start, pause, resume, finish and death events.
        /// </summary>
        public const string LAUNCH = "launch";
        public const string MONETIZATION = "monetization";
        public const string IAP_PURCHASE = "iap_purchase";
        public const string MENU = "menu";
        public const string GAMEPLAY = "gameplay";
        public const string BONUS = "bonus";

        /// <summary>
        /// Event names and parameter keys for in-app purchases, plus a helper that builds a
        /// per-item value from a private pattern.
        /// </summary>
        public static class IApPurchase {
            public const string APPS_FLYER_PURCHASE = "af_purchase";
            public const string ATTEMPT = "attempt";
            public const string COMPLETED = "completed";
            public const string CANCELLED = "cancelled";
            public const string FAILED = "failed";
            public const string RESTORE_GP = "restore_gp_iap_completed";
            public const string RESTORE_IOS_COMPLETED = "restore_ios_iap_completed";
            public const string RESTORE_IOS_FAILED = "restore_ios_iap_failed";

            public const string PRESETS = "presets";
            /// <summary>
            /// Private format pattern whose two placeholders take the category id and the item id,
            /// in that order.
            /// </summary>
            const string PAID_ITEM_ST2_SAMPLE = "item_{0}_{1}";

            /// <summary>
            /// Fills the pattern by position, so categoryId "hats" and itemId "3" give
            /// "item_hats_3". A null argument formats as empty text, so a null category with item
            /// "3" gives "item__3".
            /// </summary>
            public static string PaidItemSt2(string categoryId, string itemId) {
                return string.Format(PAID_ITEM_ST2_SAMPLE, categoryId, itemId);
            }

            public static class Params {
                public const string APPS_FLYER_REVENUE = "af_revenue";
                public const string APPS_FLYER_CURRENCY = "af_currency";
            }
        }

        /// <summary>
        /// CUSTOM, OPTIONS, BUTTON, RATE and EXIT each have a nested class of the same name listing
        /// their events. OPTIONS and CUSTOM are used as the ST2 value of the profile and gift
        /// events.
        /// </summary>
        public static class Menu {

            public const string OPTIONS_CLOSED = "options_closed";
            public const string CUSTOM = "custom";
            public const string OPTIONS = "options";
            public const string BUTTON = "button";
            public const string RATE = "rate";
            public const string EXIT = "exit";

            /// <summary>
            /// Under Custom, RETENTION is the ST3 value of the gift-claimed event, and the
            /// Retention class below holds that event's name and keys.
            /// </summary>
            public static class Custom {
                public const string PRESET_CHOSEN = "preset_chosen";
                public const string PRESET_UNLOCKED = "preset_unlocked";
                public const string PRESET_LOCKED = "preset_locked";
                public const string WITH_IAP = "with_iap";
                public const string FOR_VIDEO = "for_video";
                public const string RETENTION = "retention";

                public static class Retention {
                    /// <summary>
                    /// Logged with ITEM_ID set to the bonus ID and ITEM_VALUE set to the bonus's
                    /// currency amount or its item's price.
                    /// </summary>
                    public static string GIFT_CLAIMED = "gift_claimed";
                    public static class Params {
                        public const string ITEM_ID = "item_id";
                        public const string ITEM_VALUE = "item_value";
                    }
                }

                public static class Params {
                    public const string PRESET_ID = "preset_id";
                }
            }

            /// <summary>
            /// Events for menu buttons; CROSS_PROMO names the group whose events and game-name key
            /// sit in CrossPromo.
            /// </summary>
            public static class Button {
                public const string RANK_CLICKED = "rank_clicked";
                public const string RANK_CLOSED = "rank_closed";
                public const string OPTIONS_CLICKED = "options_clicked";
                public const string PRESETS_CLICKED = "presets_clicked";
                public const string RATE_SHOWN = "rate_shown";
                public const string RATE_CLICKED = "rate_clicked";
                public const string CROSS_PROMO = "cross_promo";

                public static class CrossPromo {
                    public const string CROSS_PROMO_CLICK = "cross_promo_click";
                    public const string CROSS_PROMO_SHOWN = "cross_promo_shown";
                    public static class Params {
                        public const string GAME_NAME = "game_name";
                    }
                }
            }

            public static class Exit {
                public const string GAME_EXIT_DISPLAYED = "game_exit_displayed";
                public const string GAME_EXIT_YES = "game_exit_yes";
                public const string GAME_EXIT_NO = "game_exit_no";
            }

            /// <summary>
            /// Each toggle setting has separate ON and OFF event names rather than one event with a
            /// state parameter. PROFILE is the ST3 value for the Profile events below.
            /// </summary>
            public static class Options {
                public const string MUSIC_TURNED_OFF = "music_turned_off";
                public const string MUSIC_TURNED_ON = "music_turned_on";
                public const string SOUND_TURNED_OFF = "sound_turned_off";
                public const string SOUND_TURNED_ON = "sound_turned_on";
                public const string PERSONALIZED_ADS_TURNED_OFF = "personalized_ads_turned_off";
                public const string PERSONALIZED_ADS_TURNED_ON = "personalized_ads_turned_on";
                public const string ABOUT_CLICKED = "about_clicked";
                public const string ABOUT_CLOSED = "about_closed";
                public const string GDPR_CLICKED = "gdpr_clicked";
                public const string GDPR_DISPLAYED = "gdpr_displayed";
                public const string CONTACT_SUPPORT_CLICKED = "contact_support_clicked";
                public const string RESTORE_IOS_CLICKED = "restore_ios_iap_clicked";
                public const string RESTORE_IOS_CLICKED_AFTER_RESTORE = "restore_ios_iap_clicked_after_restore";
                public const string PROFILE = "profile";

                public static class Profile {
                    public const string NAME_CHANGED = "name_changed";
                    public const string AVATAR_CHANGED = "avatar_changed";
                }
            }

            /// <summary>
            /// Rate.LATER and ThumbsdownWindow.LATER both hold the text "later", so the event name
            /// alone does not show which window it came from.
            /// </summary>
            public static class Rate {
                public const string THUMBSUP = "thumbsup";
                public const string THUMBSDOWN = "thumbsdown";
                public const string LATER = "later";
                public const string THUMBSDOWN_WINDOW = "thumbsdown_window";

                public static class ThumbsdownWindow {
                    public const string FEEDBACK = "feedback";
                    public const string LATER = "later";
                }
            }
        }

        /// <summary>
        /// AD_CLICK and AD_IMPRESSION are the only mixed-case event names here. They and the AdType
        /// values are also written as literals in the banner commands and in the ad-complete
        /// impression logger, so a change here has to be made in both places.
        /// </summary>
        public static class Advertisement {
            public const string AD_CLICK = "AdClick";
            public const string AD_IMPRESSION = "AdImpression";
            /// <summary>
            /// Key for one of the AdType values; the ad commands pass the same text as a literal.
            /// </summary>
            public const string AD_TYPE = "ad_type";

            /// <summary>
            /// Click and impression events use REWARDED_VIDEO for rewarded placements and
            /// INTERSTITIAL for every other placement; BANNER comes from the banner commands.
            /// </summary>
            public static class AdType {
                public const string BANNER = "banner";
                public const string INTERSTITIAL = "interstitial";
                public const string REWARDED_VIDEO = "rewarded_video";
            }
        }

        /// <summary>
        /// Names sub-areas of the bonus features; each nested class holds the events and parameter
        /// keys for one of them.
        /// </summary>
        public static class Bonus {
            public const string LETTERS_GAME = "letters_game";
            public const string CUSTOM = "custom";

            public static class Challenges {
                public const string CHALLENGE_BUTTON_SHOW = "challenge_button_show";
                public const string CHALLENGE_BUTTON_CLICKED = "challenge_button_clicked";
                public const string CHALLENGE_SCREEN_SHOW = "challenge_screen_show";
                public const string CHALLENGE_SCREEN_CLOSED = "challenge_screen_closed";
                public const string CHALLENGE_CLICKED = "challenge_clicked";
                public const string CHALLENGE_SHOW = "challenge_show";
                public const string CHALLENGE_CLOSED = "challenge_closed";
                public const string CHALLENGE_START = "challenge_start";
                public const string CHALLENGE_FAIL_SHOW = "challenge_fail_show";
                public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";
                public const string CHALLENGE_SUCCESS_SHOW = "challenge_success_show";
                public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";
                public const string CHALLENGE_RESTART_WINDOW_SHOW = "challenge_restart_window_show";
                public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";

                public static class Params {
                    public const string SUCCESSFUL_CHALLENGES = "successful_challenges";
                }

                /// <summary>
                /// Apart from MENU and CHALLENGE, these trigger values repeat event names from the
                /// Challenges class above letter for letter.
                /// </summary>
                public static class Trigger {
                    public const string MENU = "menu";
                    public const string CHALLENGE = "challenge";                    
                    public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";
                    public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                    public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";
                    public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                    public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";
                }
            }

            public static class Custom {
                public const string PREEST_AD_CLICKED = "preset_ad_clicked";
                public const string PRESET_AD_FINISHED = "preset_ad_finished";

                /// <summary>
                /// Progress keys: videos completed and videos to complete form a pair, and the
                /// third key carries the id of the item being unlocked.
                /// </summary>
                public static class Params {
                    public const string PRESET_VIDEOS_COMPLETED = "preset_videos_completed";
                    public const string PRESET_VIDEOS_TO_COMPLETE = "preset_videos_to_complete";
                    public const string ITEM_TO_UNLOCK_ID = "item_to_unlock_id";
                }
            }

            public static class LettersGame {
                public const string LETTERS_BUTTON_SHOW = "letters_button_show";
                public const string LETTERS_BUTTON_CLICKED = "letters_button_clicked";
                public const string LETTERS_SCREEN_SHOW = "letters_screen_show";
                public const string LETTERS_SCREEN_CLOSED = "letters_screen_closed";
                public const string LETTERS_TIMER_SHOW = "letters_timer_show";
                public const string LETTERS_TIMER_CLOSED = "letters_timer_closed";
                public const string FREE_LETTER_CLICKED = "free_letter_clicked";
                public const string FREE_LETTER_FINISHED = "free_letter_finished";
                public const string LETTERS_SPEEDUP_CLICKED = "letters_speedup_clicked";
                public const string LETTERS_SPEEDUP_FINISHED = "letters_speedup_finished";

                /// <summary>
                /// SPEEDUP_STEPS_COMPLETED and SPEEDUP_STEPS_TO_COMPLETE form a progress pair, and
                /// VIDEO_AVAILABLE is a key, not an event name.
                /// </summary>
                public static class Params {
                    public const string LETTERS_COLLECTED = "letters_collected";
                    public const string WORD_LENGHT = "word_length";
                    public const string SPEEDUP_STEPS_COMPLETED = "speedup_steps_completed";
                    public const string SPEEDUP_STEPS_TO_COMPLETE = "speedup_steps_to_complete";
                    public const string VIDEO_AVAILABLE = "video_available";
                }
            }
        }

        /// <summary>
        /// Gameplay events take GAMEPLAY as ST1. The names ending in an underscore and
        /// PLAYED_N_TIMES are prefixes or patterns, not complete event names.
        /// </summary>
        public static class Gameplay {
            public const string GAME_STARTED = "game_started";
            public const string GAME_PAUSED = "game_paused";
            public const string GAME_RESUMED = "game_resumed";
            public const string GAME_FINISHED = "game_finished";
            public const string GAME_CONTINUED = "game_continued";
            public const string GAME_EXITED = "game_exited";
            public const string LEVEL_FINISHED = "level_finished";
            /// <summary>
            /// Prefix only; it ends in an underscore so that text appended after it forms the event
            /// name.
            /// </summary>
            public const string HSCORE_ = "hscore_";
            public const string FOCUS_LOST = "focus_lost";
            /// <summary>
            /// Prefix for the death event. The lost-game command appends the death count, so the
            /// second death is logged as death_2.
            /// </summary>
            public const string DEATH_ = "death_";
            /// <summary>
            /// Parameter key, sent with death events only when a death reason is set.
            /// </summary>
            public const string PREFAB_NAME = "prefab_name";
            /// <summary>
            /// Format pattern for milestone events. The games-counting command fills it with 3, 5
            /// or 10, giving names such as played_5_times.
            /// </summary>
            public const string PLAYED_N_TIMES = "played_{0}_times";
            /// <summary>
            /// RESULT is the ST2 value of the reward-collected event in Result below; CONTINUE
            /// names the group in Continue.
            /// </summary>
            public const string RESULT = "result";
            public const string CONTINUE = "continue";

            public static class Continue {
                public const string CONTINUE_BUTTON_SHOWN = "continue_button_shown";
                public const string CONTINUE_BUTTON_CLICK = "continue_button_click";
                public const string CONTINUE_TIME_END = "continue_time_end";
                public const string NO_THANKS_BUTTON_SHOWN = "no_thanks_button_shown";
                public const string NO_THANKS_BUTTON_CLICK = "no_thanks_button_click";
            }

            public static class Result {
                public const string REWARD_CLICKED = "reward_clicked";
                public const string REWARD_COLLECTED = "reward_collected";
                public const string REWARD_SHOWN = "reward_shown";
                public const string REDIRECT_BUTTON_SHOWN = "redirect_button_shown";
                public const string REDIRECT_BUTTON_CLICKED = "redirect_button_clicked";
            }
        }

        /// <summary>
        /// Launch.LAUNCH has the same text as the top-level LAUNCH. The app-start command uses the
        /// first as the event name and the second as ST1.
        /// </summary>
        public static class Launch {
            public const string LAUNCH = "launch";
            public const string RESUME = "resume";
            public const string LAUNCH_OPENED = "launch_opened";
            public const string BACK_OPENED = "back_opened";
        }

        /// <summary>
        /// Video events use MONETIZATION as ST1 and the placement's label as ST2, while BANNER is
        /// the ST2 value for the Banner events below.
        /// </summary>
        public static class Monetization {
            public const string VIDEO_STARTED = "video_started";
            public const string VIDEO_FINISHED = "video_finished";
            public const string VIDEO_SKIPPED = "video_skipped";
            public const string BANNER = "banner";

            public static class Banner {
                public const string AD_DISPLAYED = "ad_displayed";
                public const string AD_CLICKED = "ad_clicked";
            }

            public static class Params {
                /// <summary>
                /// Key for a true/false value that says whether the placement is rewarded; it is
                /// sent with every video start, finish and skip event.
                /// </summary>
                public const string REWARDED = "rewarded";
            }
        }
    }
}
