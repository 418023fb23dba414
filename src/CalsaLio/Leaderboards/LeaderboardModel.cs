/*
 * Keeps a local, sorted copy of the top leaderboard entries from a Firebase Realtime Database
 * query and writes the current player's score, nickname and avatar back to it. Init subscribes to
 * the query's ValueChanged event only while no uid is cached, then caches the uid it was given.
 * Each change rebuilds the list from the snapshot, flags the entry whose key matches the cached
 * uid, sorts it and dispatches OnLeaderboardChange with the new list. Every write method does
 * nothing until Init has cached a non-empty uid.
 */
using Firebase.Database;
using CalsaLio.Database;
using JetBrains.Annotations;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    [UsedImplicitly]
    public class LeaderboardModel : ILeaderboardModel
    {
        /// <summary>
        /// Number of entries requested from the top-players query.
        /// </summary>
        private const int entriesLimit = 100;

        /// <summary>
        /// Reassigned to a new sorted list on every database change, so the reference returned by
        /// LeaderboardData changes after each update.
        /// </summary>
        private List<LeaderboardNodeData> leaderboardData = new List<LeaderboardNodeData>();
        private string cachedUID;

        public LeaderboardModel() {

        }

        public List<LeaderboardNodeData> LeaderboardData => leaderboardData;

        [Inject]
        public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        public void Init(string uid)
        {
            Debug.Log("[Leaderboards] Initializing...");

            // Subscribing only while no uid is cached keeps a repeated Init from attaching the
            // handler twice. A later call only swaps the uid, which changes IsMyNode from the next
            // database change on.
            if (string.IsNullOrEmpty(cachedUID))
            {
                Query leaderboardQuery = DB.Leaderboard.TopPlayers(entriesLimit);
                leaderboardQuery.ValueChanged += OnLeaderboardsChange;
            }

            cachedUID = uid;
        }

        private void OnLeaderboardsChange(object sender, ValueChangedEventArgs args)
        {
            // The list is rebuilt from scratch from the snapshot on each change, not merged.
            leaderboardData.Clear();

            foreach (var child in args.Snapshot.Children)
            {
                // Each child's value is read as a field dictionary keyed by the DB.Leaderboard
                // field names.
                Dictionary<string, object> value = (Dictionary<string, object>)child.Value;
                leaderboardData.Add(CreateScoreNode(child.Key, value));
            }

            leaderboardData = SortLeaderboardList(leaderboardData);

            OnLeaderboardChange.Dispatch(leaderboardData);
        }

        /// <summary>
        /// Orders by score, highest first. On equal scores the player's own entry comes first,
        /// because true sorts above false when descending. Example: 50 (other), 70 (other), 50
        /// (mine) becomes 70, 50 (mine), 50 (other).
        /// </summary>
        private List<LeaderboardNodeData> SortLeaderboardList(List<LeaderboardNodeData> list)
        {
            return leaderboardData
           .OrderByDescending(q => q.Score)
           .ThenByDescending(q => q.IsMyNode)
           .ToList();
        }

        private LeaderboardNodeData CreateScoreNode(string uid, Dictionary<string, object> value)
        {
            // A missing field falls back to 0 for numbers and an empty string for the nickname.
            long score = value.ContainsKey(DB.Leaderboard.SCORE) ? (long)value[DB.Leaderboard.SCORE] : 0;
            string nickname = value.ContainsKey(DB.Leaderboard.NICKNAME) ? (string)value[DB.Leaderboard.NICKNAME] : string.Empty;
            long avatar = value.ContainsKey(DB.Leaderboard.AVATAR) ? (long)value[DB.Leaderboard.AVATAR] : 0;
            // Before Init caches a uid, cachedUID is null, so Equals returns false and no entry is
            // flagged.
            bool myNode = uid.Equals(cachedUID);

            return new LeaderboardNodeData()
            {
                IsMyNode = myNode,
                Nickname = nickname,
                Avatar = avatar,
                Score = score
            };
        }

        public void SetMyBestScore(int score, string nickname, int avatar)
        {
            // Three separate asynchronous writes are started and none is awaited, so each field
            // lands on its own.
            if (!string.IsNullOrEmpty(cachedUID))
            {
                DB.Leaderboard.Score(cachedUID).SetValueAsync(score);
                DB.Leaderboard.Nickname(cachedUID).SetValueAsync(nickname);
                DB.Leaderboard.Avatar(cachedUID).SetValueAsync(avatar);
            }
        }

        public void SetMyNickname(string nickname)
        {
            if (!string.IsNullOrEmpty(cachedUID))
                DB.Leaderboard.Nickname(cachedUID).SetValueAsync(nickname);
        }

        public void SetMyAvatar(int avatar) {
            if (!string.IsNullOrEmpty(cachedUID))
                DB.Leaderboard.Avatar(cachedUID).SetValueAsync(avatar);
        }
    }
}
