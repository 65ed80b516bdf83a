// Stand-in for the leaderboard service behind the Unity engine's Social API: the local user signs
// in; reported scores (kept at their best) and achievements are kept for the run of the program;
// the scores and users loaded come from what was reported and from the other players the Player
// adds; the Show...UI calls write what they would show to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly LocalUser _localUser = new LocalUser();

        private static readonly Dictionary<string, UserProfile> _users = new Dictionary<string, UserProfile>();

        private static readonly Dictionary<string, Dictionary<string, long>> _boards = new Dictionary<string, Dictionary<string, long>>();

        private static readonly Dictionary<string, Achievement> _achievements = new Dictionary<string, Achievement>();

        public static ILocalUser localUser
        {
            get { return _localUser; }
        }

        /// <summary>
        /// Another player's score on a board, as the Player's score command gives it.
        /// </summary>
        public static void AddPlayerScore(string board, string userId, string userName, long score, bool isFriend)
        {
            _users[userId] = new UserProfile(userId, userName, isFriend);
            SetBest(board, userId, score);
        }

        /// <summary>
        /// Forgets every user, score and achievement, and signs the local user out.
        /// </summary>
        public static void Reset()
        {
            _users.Clear();
            _boards.Clear();
            ResetAchievements();
            _localUser.authenticated = false;
        }

        internal static void ResetAchievements()
        {
            _achievements.Clear();
        }

        public static ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool success = _localUser.authenticated;
            if (success)
            {
                SetBest(board, _localUser.id, score);
            }
            callback(success);
        }

        /// <summary>
        /// Unlike ReportScore, this always succeeds, even before the local user signs in, while a
        /// real Game Center report needs a signed-in player.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievement achievement;
            if (!_achievements.TryGetValue(achievementID, out achievement))
            {
                achievement = new Achievement(achievementID);
                _achievements[achievementID] = achievement;
            }
            achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
            achievement.lastReportedDate = DateTime.Now;
            callback(true);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(_achievements.Values.ToArray<IAchievement>());
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            List<IUserProfile> found = new List<IUserProfile>();
            foreach (string id in userIDs)
            {
                if (id == _localUser.id)
                {
                    found.Add(_localUser);
                }
                else if (_users.ContainsKey(id))
                {
                    found.Add(_users[id]);
                }
            }
            callback(found.ToArray());
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, Dictionary<string, long>> board in _boards)
            {
                Debug.Log("Leaderboard " + board.Key + ":");
                int rank = 1;
                foreach (IScore score in Scores(board.Key))
                {
                    string name = score.userID == _localUser.id ? _localUser.userName : _users[score.userID].userName;
                    Debug.Log("  " + rank++ + ". " + name + " " + score.value);
                }
            }
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Achievements:");
            foreach (Achievement achievement in _achievements.Values)
            {
                Debug.Log("  " + achievement.id + " " + achievement.percentCompleted + "%");
            }
        }

        private static void SetBest(string board, string userId, long score)
        {
            if (!_boards.ContainsKey(board))
            {
                _boards[board] = new Dictionary<string, long>();
            }
            long best;
            if (!_boards[board].TryGetValue(userId, out best) || best < score)
            {
                _boards[board][userId] = score;
            }
        }

        /// <summary>
        /// The board's scores, best first.
        /// </summary>
        private static IScore[] Scores(string board)
        {
            if (!_boards.ContainsKey(board))
            {
                return new IScore[0];
            }
            return _boards[board].OrderByDescending(pair => pair.Value)
                .Select(pair => (IScore)new Score(pair.Key, pair.Value))
                .ToArray();
        }

        private class UserProfile : IUserProfile
        {
            public UserProfile(string id, string userName, bool isFriend)
            {
                this.id = id;
                this.userName = userName;
                this.isFriend = isFriend;
            }

            public string id { get; protected set; }

            public string userName { get; protected set; }

            public bool isFriend { get; protected set; }

            public Texture2D image
            {
                get { return null; }
            }
        }

        private sealed class LocalUser : UserProfile, ILocalUser
        {
            /// <summary>
            /// The user's id and display name are both the operating-system account name.
            /// </summary>
            public LocalUser() : base(Environment.UserName, Environment.UserName, false)
            {
            }

            public bool authenticated { get; set; }

            /// <summary>
            /// Sign-in here always succeeds at once, while the real service can call back with
            /// false when sign-in fails or is refused.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private sealed class Score : IScore
        {
            public Score(string userID, long value)
            {
                this.userID = userID;
                this.value = value;
            }

            public string userID { get; private set; }

            public long value { get; private set; }
        }

        private sealed class Leaderboard : ILeaderboard
        {
            public string id { get; set; }

            public IScore[] scores { get; private set; } = new IScore[0];

            /// <summary>
            /// Every score on the board is loaded, best first, with no paging by range or
            /// friends-only scope such as Unity's ILeaderboard offers.
            /// </summary>
            public void LoadScores(Action<bool> callback)
            {
                scores = Scores(id);
                callback(true);
            }
        }

        private sealed class Achievement : IAchievement
        {
            public Achievement(string id)
            {
                this.id = id;
            }

            public string id { get; private set; }

            public double percentCompleted { get; set; }

            public bool completed
            {
                get { return percentCompleted >= 100.0; }
            }

            public DateTime lastReportedDate { get; set; }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }

        string id { get; }

        bool isFriend { get; }

        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string userID { get; }

        long value { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }

        IScore[] scores { get; }

        void LoadScores(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }

        double percentCompleted { get; }

        bool completed { get; }

        DateTime lastReportedDate { get; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>
    /// Stand-in for the Game Center platform: plain.
    /// </summary>
    public static class GameCenterPlatform
    {
        /// <summary>
        /// Does nothing here, while Game Center shows its own banner when an achievement is
        /// completed.
        /// </summary>
        public static void ShowDefaultAchievementCompletionBanner(bool value)
        {
        }

        public static void ResetAllAchievements(Action<bool> callback)
        {
            Social.ResetAchievements();
            callback(true);
        }
    }
}
