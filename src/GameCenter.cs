/*
 * Connects the game to the platform's social service: on start it activates the Play Games
 * platform and signs in once, then loads both leaderboards, collects the user ids from their
 * scores and loads those users' profiles into static arrays. Failed or empty loads raise request
 * flags that Update turns into fresh leaderboard loads on a later frame. Static methods report
 * high scores and achievement progress outside the editor, and the Prepare methods split the
 * loaded entries into friend and non-friend lists on GameModel. Sorting needs both a board with
 * scores and the matching profile array, so it only has data once that load chain has finished.
 */
using UnityEngine;
using System.Collections.Generic;

using GooglePlayGames;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenter : MonoBehaviour {

    /// <summary>
    /// Leaderboard ids, used both to load a board and to report a score to it.
    /// </summary>
    const string SCOREBOARD_NAME_ADVENTURE = "CgkIpOHn_-oQEAIQAA";
    const string SCOREBOARD_NAME_TIMEMODE = "CgkIpOHn_-oQEAIQAQ";

    /// <summary>
    /// Collects appended sign-in status lines; Start disables it, so the lines build up without
    /// being shown.
    /// </summary>
    [SerializeField] private GUIText _guiText;
    /// <summary>
    /// Each plays a one-shot effect just before the leaderboard or achievements UI opens.
    /// </summary>
    [SerializeField] private SizeIncreaseDecrease _gameCenterSize;
    [SerializeField] private SizeIncreaseDecrease _achievementsSize;


    // User ids and scoreboards
    private static string[] _adventureUserIds;
    private static string[] _timeModeUserIds;
    
    /// <summary>
    /// Replaced by a new board object on every load or retry; the sort reads scores from whichever
    /// board is current.
    /// </summary>
    private static ILeaderboard _leaderboardAdventure = null;
    private static ILeaderboard _leaderboardTimeMode = null;

    /// <summary>
    /// Profiles returned by LoadUsers. They stay null until the first load returns, and the load
    /// callbacks and Prepare methods test for that.
    /// </summary>
    public static IUserProfile[] _adventureUsers;
    public static IUserProfile[] _timeModeUsers;

    /// <summary>
    /// Retry requests raised by the load callbacks and served by Update, which clears each flag
    /// after starting one new load.
    /// </summary>
    private bool _requestTimeModeScores = false;
    private bool _requestAdventureScores = false;

    /// <summary>
    /// Static, so sign-in is started at most once per run even when another instance calls Start.
    /// It is set only after Authenticate returns, so an exception there leaves it false and a later
    /// Start tries again.
    /// </summary>
    public static bool _authenticateStarted = false;

    [SerializeField] private Texture2D _defaultTexture;

    //Debug
    private static string _yourUserID;
    private int _maxAttempts = 10;
    private int _attempts;

    void Start () {

        // Activated before any Social call so that Social routes to the Play Games implementation.
        GooglePlayGames.PlayGamesPlatform.Activate();

        _guiText.enabled = false;

        try
        {

            if (!_authenticateStarted)
            {

                // The result arrives later in ProcessAuthentication; every exception in this block
                // is swallowed.
                Social.localUser.Authenticate(ProcessAuthentication);

                GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

                _authenticateStarted = true;

            }

        } catch { }

    }  

    /// <summary>
    /// Each raised flag starts exactly one load on a new board object. A failed load raises the
    /// flag again from its callback, so loading repeats on later frames until it succeeds.
    /// </summary>
    void Update()
    {
        if (_requestTimeModeScores)
        {
            _leaderboardTimeMode = Social.CreateLeaderboard();
            _leaderboardTimeMode.id = SCOREBOARD_NAME_TIMEMODE;
            _leaderboardTimeMode.LoadScores(ScoresLoadedTimeMode);

            _requestTimeModeScores = false;
        }

        if (_requestAdventureScores)
        {
            _leaderboardAdventure = Social.CreateLeaderboard();
            _leaderboardAdventure.id = SCOREBOARD_NAME_ADVENTURE;
            _leaderboardAdventure.LoadScores(ScoresLoadedAdventure);

            _requestAdventureScores = false;

        }

    }

    /// <summary>
    /// Plays the button effect, then opens the platform leaderboard UI; any exception is swallowed.
    /// </summary>
    public void ViewGameCenterScores()
    {
        try
        {
            _gameCenterSize.PlayOnce();

            Social.ShowLeaderboardUI();
             
        } catch { }
    }

    /// <summary>
    /// Same pattern as ViewGameCenterScores, for the achievements UI.
    /// </summary>
    public void ViewGameCenterAchievements()
    {
        try
        {
            _achievementsSize.PlayOnce();

            Social.ShowAchievementsUI();

        } catch { }
    }

    // Process Authentication
    void ProcessAuthentication(bool success)
    {
        // On success the local id is stored before LoadScores starts the load chain; outside the
        // editor the player's achievements are fetched and only logged.
        if (success)
        {
            _guiText.text += "GameCenter Authenticated" + System.Environment.NewLine;

            // Read once sign-in has finished, when the id is known. The sort below compares
            // against it to pick out the local user.
            _yourUserID = Social.localUser.id;

            LoadScores();

            if (!Application.isEditor)
            {
                // Request loaded achievements, and register a callback for processing them
                Social.LoadAchievements(achievements =>
                {
                    // Logs one line per achievement: id, percent completed, completed flag and
                    // last report date.
                    if (achievements.Length > 0)
                    {
                        Debug.Log("Got " + achievements.Length + " achievement instances");
                        string log = "My achievements:\n";
                        foreach (IAchievement achievement in achievements)

                            log += "\t" + achievement.id + " " + achievement.percentCompleted + " " + achievement.completed + " " + achievement.lastReportedDate + "\n";
                        Debug.Log(log);
                    }
                    else
                    {
                        Debug.Log("No achievements returned");
                    }
                });

            }
        }
        else
        {
            // Nothing is retried on failure; only the log and the status line record it.
            Debug.Log("Failed to authenticate");
            _guiText.text += "GameCenter Failed to authenticate" + System.Environment.NewLine;

        }
    }

    /// <summary>
    /// Sends GameModel.GetHighScore() to the adventure board, only outside the editor and only when
    /// already signed in; otherwise it does nothing. The report outcome is only logged.
    /// </summary>
    public static void ScoreUpdateAdventure()
    {
        if (!Application.isEditor)
        {

            try
            {

                if (Social.localUser.authenticated)
                {

                    Social.ReportScore(NinjaJump.UI.Game.GameModel.GetHighScore(), SCOREBOARD_NAME_ADVENTURE, success =>
                    {

                        Debug.Log(success ? "Reported score successfully" : "Failed to report score");

                    });

                }
            }
            catch { }

        }
    }

    /// <summary>
    /// Same as the adventure report but sent to the time-mode board; it sends the same
    /// GetHighScore() value, called with no mode argument.
    /// </summary>
    public static void ScoreUpdateTimeMode()
    {
        if (!Application.isEditor)
        {

            try
            {

                if (Social.localUser.authenticated)
                {

                    Social.ReportScore(NinjaJump.UI.Game.GameModel.GetHighScore(), SCOREBOARD_NAME_TIMEMODE, success =>
                    {

                        Debug.Log(success ? "Reported score successfully" : "Failed to report score");

                    });


                }
            }
            catch { }

        }
    }


    /// <summary>
    /// Unlike the other tiered methods, each threshold passed is reported at once, and thresholds
    /// are strict. For a distance of 1200 the &gt;500 and &gt;1000 achievements are reported, then
    /// the last id set (&gt;1000) is reported a second time by the final check; a distance of
    /// exactly 500 reports nothing.
    /// </summary>
    public static void ReportAchievementDistanceTravelled (int distance)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (distance > 500)
            {
                achievment = "CgkIpOHn_-oQEAIQCA";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }

            if (distance > 1000)
            {
                achievment = "CgkIpOHn_-oQEAIQCQ";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }
         
            if (distance > 1500)
            {
                achievment = "CgkIpOHn_-oQEAIQCg";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }
            if (distance > 2500)
            {
                achievment = "CgkIpOHn_-oQEAIQAw";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }
            if (distance > 5000)
            {
                achievment = "CgkIpOHn_-oQEAIQBA";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }
            if (distance > 10000)
            {
                achievment = "CgkIpOHn_-oQEAIQBQ";
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
            }

            if (achievment != string.Empty)   Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }
    }

    /// <summary>
    /// Each passed threshold overwrites the id, so only the highest tier reached is reported: 30
    /// fooled selects the &gt;25 id, while exactly 5 reports nothing.
    /// </summary>
    public static void ReportAchievementSecretive(int samuraisFooled)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (samuraisFooled > 5)
            {
                achievment = "CgkIpOHn_-oQEAIQCw";
            }
            if (samuraisFooled > 25)
            {
                achievment = "CgkIpOHn_-oQEAIQBg";
            }
            if (samuraisFooled > 50)
            {
                achievment = "CgkIpOHn_-oQEAIQBw";
            }
            if (samuraisFooled > 100)
            {
                achievment = "CgkIpOHn_-oQEAIQDA";
            }

            if (achievment != string.Empty)
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }
    }

    /// <summary>
    /// Same highest-tier rule with thresholds 1000 and 5000; a value of 3000 reports only the
    /// first.
    /// </summary>
    public static void ReportAchievementJumpHigh(int distance)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (distance > 1000)
            {
                achievment = "CgkIpOHn_-oQEAIQDQ";
            }

            if (distance > 5000)
            {
                achievment = "CgkIpOHn_-oQEAIQDg";
            }

            if (achievment != string.Empty)
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }
    }

    /// <summary>
    /// Untiered achievements like this one are reported at 100 percent on every call outside the
    /// editor, with no sign-in check, as in all achievement methods here.
    /// </summary>
    public static void ReportAchievementCommuter ()
    {
        if (!Application.isEditor)
        {

            string achievment = "CgkIpOHn_-oQEAIQDw";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    /// <summary>
    /// The highest of the strict tiers 25, 75, 150 and 250 wins: 100 money selects the &gt;75 id.
    /// </summary>
    public static void ReportAchievementMoneyDuringGame(int money)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (money > 25)
            {
                achievment = "CgkIpOHn_-oQEAIQEA";
            }
            if (money > 75)
            {
                achievment = "CgkIpOHn_-oQEAIQEQ";
            }
            if (money > 150)
            {
                achievment = "CgkIpOHn_-oQEAIQEg";
            }
            if (money > 250)
            {
                achievment = "CgkIpOHn_-oQEAIQEw";

            }

            if (achievment != string.Empty)
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }
    }

    public static void ReportAchievementRichMan()
    {
        if (!Application.isEditor)
        {
            string achievment = "CgkIpOHn_-oQEAIQFA";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    /// <summary>
    /// Thresholds are in seconds (5, 10 and 15 minutes); 700 seconds passes 300 and 600, so the 600
    /// tier is reported.
    /// </summary>
    public static void ReportAchievementTimeModes(int timeSurvivedSeconds)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (timeSurvivedSeconds > 60 * 5)
            {
                achievment = "CgkIpOHn_-oQEAIQFQ";
            }
            if (timeSurvivedSeconds > 60 * 10)
            {
                achievment = "CgkIpOHn_-oQEAIQFg";
            }

            if (timeSurvivedSeconds > 60 * 15)
            {
                achievment = "CgkIpOHn_-oQEAIQFw";
            }

            if (achievment != string.Empty)
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }
    }

    public static void ReportAchievementUnlockYellowNinja()
    {
        if (!Application.isEditor)
        {
            string achievment = "CgkIpOHn_-oQEAIQGQ";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    public static void ReportAchievementUnlockTurtlewNinja()
    {
        if (!Application.isEditor)
        {
            string achievment = "CgkIpOHn_-oQEAIQGw";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    public static void ReportAchievementUnlockMummyNinja()
    {
        if (!Application.isEditor)
        {

            string achievment = "CgkIpOHn_-oQEAIQGg";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    public static void ReportAchievementUnlockHighTechNinja()
    {
        if (!Application.isEditor)
        {

            string achievment = "CgkIpOHn_-oQEAIQHA";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    /// <summary>
    /// The highest strictly exceeded tier among 10, 50 and 100 is reported; exactly 50 kills still
    /// gives the &gt;10 tier.
    /// </summary>
    public static void ReportAchievementKilledBySamurai(int amountKilled)
    {
        if (!Application.isEditor)
        {

            string achievment = string.Empty;

            if (amountKilled > 10)
            {
                 achievment = "CgkIpOHn_-oQEAIQHQ";
            }
            if (amountKilled > 50)
            {
                achievment = "CgkIpOHn_-oQEAIQHg";
            }

            if (amountKilled > 100)
            {
                achievment = "CgkIpOHn_-oQEAIQHw";
            }

            if (achievment != string.Empty)
                Social.ReportProgress(achievment, 100.0, AchievementCallback);
        }


    }

    public static void ReportAchievementCamper()
    {

        if (!Application.isEditor)
        {

            string achievment = "CgkIpOHn_-oQEAIQIA";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    public static void ReportAchievementAvoider()
    {

        if (!Application.isEditor)
        {

            string achievment = "CgkIpOHn_-oQEAIQIQ";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    /// <summary>
    /// Shared by every progress report; it ignores the result, so failed reports are neither
    /// retried nor logged.
    /// </summary>
    public static void AchievementCallback(bool success)
    {

    }

    /// <summary>
    /// Opens the achievements UI directly, without the size effect or the exception guard used by
    /// ViewGameCenterAchievements.
    /// </summary>
    public void ShowAchievements ()
    {
        Social.ShowAchievementsUI();
    }

    public static void ReportAchievementCollector()
    {
        if (!Application.isEditor)
        {
            string achievment = "CgkIpOHn_-oQEAIQGA";
            Social.ReportProgress(achievment, 100.0, AchievementCallback);

        }
    }

    /// <summary>
    /// Outside the editor, clears all achievements through the Game Center platform API; the
    /// outcome is only logged.
    /// </summary>
    public void ResetAchievements ()
    {

        if (!Application.isEditor)
        {

            GameCenterPlatform.ResetAllAchievements(AchievementsResetResult);
        }
    }

    public void AchievementsResetResult (bool success)
    {
        Debug.Log("AchievementsResetResult = " + success);
    }

    /// <summary>
    /// On success, collects the user id of every score in board order and requests their profiles,
    /// which arrive in DidLoadProfilesAdventure; on failure it asks Update to reload the board.
    /// </summary>
    public void ScoresLoadedAdventure(bool success)
    {

        if (success)
        {
            _adventureUserIds = new string[_leaderboardAdventure.scores.Length];

            for (int i = 0; i < _leaderboardAdventure.scores.Length; i++)
            {
                _adventureUserIds[i] = _leaderboardAdventure.scores[i].userID;
            }

            Social.LoadUsers(_adventureUserIds, DidLoadProfilesAdventure);

        }
        else
        {
            _requestAdventureScores = true;
        }
    }

    /// <summary>
    /// Time-mode twin of ScoresLoadedAdventure, feeding DidLoadProfilesTimeMode.
    /// </summary>
    public void ScoresLoadedTimeMode(bool success)
    {

        if (success)
        {

            _timeModeUserIds = new string[_leaderboardTimeMode.scores.Length];

            for (int i = 0; i < _leaderboardTimeMode.scores.Length; i++)
            {
                _timeModeUserIds[i] = _leaderboardTimeMode.scores[i].userID;
            }

            Social.LoadUsers(_timeModeUserIds, DidLoadProfilesTimeMode);

        } else
        {
            _requestTimeModeScores = true;
        }
    }

    /// <summary>
    /// Stores the profiles even when empty. An empty result requests a time-mode reload, and if
    /// adventure profiles have not arrived yet an adventure reload is requested too, so either
    /// board's callback can restart the other.
    /// </summary>
    void DidLoadProfilesTimeMode(IUserProfile[] result)
    {

        _timeModeUsers = result;

        if (result.Length == 0)
        {
            _requestTimeModeScores = true;
        }

        if (_adventureUsers == null)
        {
            _requestAdventureScores = true;
        }
    }

    /// <summary>
    /// Mirrors the time-mode callback, but also requests a time-mode reload when that board's
    /// profiles came back empty.
    /// </summary>
    void DidLoadProfilesAdventure(IUserProfile[] result)
    {

        _adventureUsers = result;

        if (result.Length == 0)
        {
            _requestAdventureScores = true;
        }

        if (_timeModeUsers == null)
        {
            _requestTimeModeScores = true;

        }
        else if (_timeModeUsers.Length == 0)
        {
            _requestTimeModeScores = true;
        }

    }

    /// <summary>
    /// Builds the friend and non-friend lists shown in game from one board. Only the first ten
    /// profiles are used, each paired with its score from the board and with its profile found
    /// again by id; the array keeps the full length, but entries past ten stay null and are never
    /// read. The pairs are ordered by ascending score before the two filtering passes.
    /// </summary>
    void SortUserResultsForGame(IUserProfile[] userProfiles, ILeaderboard gameModeLeaderboard, GameMode gameMode)
    {


        if (userProfiles == null) return;
        if (userProfiles.Length == 0) return;

        UserResult[] userResults = new UserResult[userProfiles.Length];

        int amountUsers = userProfiles.Length;

        if (amountUsers > 10) amountUsers = 10;

        for (int i = 0; i < amountUsers; i++)
        {

            bool isFriend = userProfiles[i].isFriend;
            string userID = userProfiles[i].id;

            int score = FindUserScore(userID, gameModeLeaderboard);
            IUserProfile profile = FindUserProfile(userID, gameMode);

            userResults[i] = new UserResult(isFriend, score, profile);


        }

        // Sort along score
        UserResult tempRecord = userResults[0];
        // Bubble sort over the first amountUsers entries, ascending by Score; entries with equal
        // scores are never swapped, since only a strictly greater score moves.
        for (int k = 0; k < amountUsers; k++)
        {
            for (int j = 0; j < amountUsers - 1; j++)
            {
                if (userResults[j].Score > userResults[j + 1].Score)
                {
                    tempRecord = userResults[j + 1];
                    userResults[j + 1] = userResults[j];
                    userResults[j] = tempRecord;
                }
            }
        }

        // Don't show users with 0 score

        // Divide into friends and non friend

        // Friends

        List<UserResult> friendsResult = new List<UserResult>();

        // Score of the friend added last; a later friend is only added when it beats this by more
        // than GameModel.UserResultsIncrement, which thins the list to spread-out scores.
        int yourScore = 0;

        for (int i = 0; i < amountUsers; i++)
        {
            // The local user is never listed; its entry is stored as UserResultYou and offered to
            // TrySetHighScore instead, here and again in the non-friend pass.
            if (userResults[i].Profile.id != _yourUserID)
            {
                // Example, taking the increment as 50, with friends scoring 10, 40 and 200 in
                // ascending order: 10 fails this test but is added by the empty-list rule below,
                // setting yourScore to 10; 40 is not above 60 and is skipped; 200 is added. Zero
                // scores never qualify.
                if ((userResults[i].Score > 0) && (userResults[i].Score > (yourScore + NinjaJump.UI.Game.GameModel.UserResultsIncrement)) && userResults[i].IsFriend)
                {
                    friendsResult.Add(userResults[i]);
                    yourScore = userResults[i].Score;
                }

                // Admits the lowest-scoring qualifying friend while the list is still empty. It
                // cannot add the same entry twice, because an add by the test above makes the
                // count non-zero.
                if ((userResults[i].Score > 0) && (friendsResult.Count == 0) && userResults[i].IsFriend)
                {
                    friendsResult.Add(userResults[i]);
                    yourScore = userResults[i].Score;
                }

            } else
            {
                // This is your own user score
                NinjaJump.UI.Game.GameModel.UserResultYou = userResults[i];
                NinjaJump.UI.Game.GameModel.TrySetHighScore(NinjaJump.UI.Game.GameModel.UserResultYou.Score, gameMode);
            }


        }

        NinjaJump.UI.Game.GameModel.UserResultsFriends = friendsResult;

        // List not-friends results

        List<UserResult> notFriendsResult = new List<UserResult>();
        // Same thinning for non-friends, except a score must exceed 100 to be considered at all.
        yourScore = 0;

        for (int i = 0; i < amountUsers; i++)
        {
            if (userResults[i].Profile.id != _yourUserID)
            {
                if ((userResults[i].Score > 100) && (userResults[i].Score > (yourScore + NinjaJump.UI.Game.GameModel.UserResultsIncrement)) && !userResults[i].IsFriend)
                {
                    notFriendsResult.Add(userResults[i]);
                    yourScore = userResults[i].Score;
                }

                if ((userResults[i].Score > 100) && (notFriendsResult.Count == 0) && !userResults[i].IsFriend)
                {
                    notFriendsResult.Add(userResults[i]);
                    yourScore = userResults[i].Score;
                }

            }
            else
            {
                // This is your own user score
                NinjaJump.UI.Game.GameModel.UserResultYou = userResults[i];
                NinjaJump.UI.Game.GameModel.TrySetHighScore(NinjaJump.UI.Game.GameModel.UserResultYou.Score, gameMode);

            }

        }

        NinjaJump.UI.Game.GameModel.UserResultsNotFriends = notFriendsResult;
    }

    /// <summary>
    /// Linear search of the board's scores by user id; the first match's value is cast to int, and
    /// a user with no score counts as 0.
    /// </summary>
    int FindUserScore(string userID, ILeaderboard gameModeLeaderboard)
    {

        for (int i = 0; i < gameModeLeaderboard.scores.Length; i++)
        {
            if (gameModeLeaderboard.scores[i].userID == userID)
            {
                return (int)gameModeLeaderboard.scores[i].value;
            }
        }

        return 0;
    }

    /// <summary>
    /// Searches the profile array for the given mode by id; returns null when nothing matches or
    /// the mode is neither Adventure nor TimeMode.
    /// </summary>
    public static IUserProfile FindUserProfile(string userID, GameMode gameMode)
    {

        if (gameMode == GameMode.Adventure)
        {

            for (int i = 0; i < _adventureUsers.Length; i++)
            {
                if (_adventureUsers[i].id == userID)
                {
                    return _adventureUsers[i];
                }
            }

            return null;

        }
        else if (gameMode == GameMode.TimeMode)
        {
            for (int i = 0; i < _timeModeUsers.Length; i++)
            {
                if (_timeModeUsers[i].id == userID)
                {
                    return _timeModeUsers[i];
                }
            }

            return null;

        }

        return null;

    }

    /// <summary>
    /// Sorting runs only once adventure profiles exist; the local user's image is copied to
    /// GameModel in either case.
    /// </summary>
    public void PrepareGameUserResultsAdventure()
    {

        // Sort which ones that are our friends into one bracket, and the non-friends into another bracket

        if (_adventureUsers != null) SortUserResultsForGame(_adventureUsers, _leaderboardAdventure, GameMode.Adventure);

        NinjaJump.UI.Game.GameModel.UserProfileTexture = Social.localUser.image;
    }

    public void PrepareGameUserResultsTimeMode()
    {

        // Sort which ones that are our friends into one bracket, and the non-friends into another bracket

        if (_timeModeUsers != null) SortUserResultsForGame(_timeModeUsers, _leaderboardTimeMode, GameMode.TimeMode);

        NinjaJump.UI.Game.GameModel.UserProfileTexture = Social.localUser.image;
    }

    /// <summary>
    /// Starts both board loads at once; each reports to its ScoresLoaded callback, which leads on
    /// to the profile load. Called after a successful sign-in.
    /// </summary>
    public void LoadScores ()
    {

        _leaderboardAdventure = Social.CreateLeaderboard();
        _leaderboardAdventure.id = SCOREBOARD_NAME_ADVENTURE;
        _leaderboardAdventure.LoadScores(ScoresLoadedAdventure);

        _leaderboardTimeMode = Social.CreateLeaderboard();
        _leaderboardTimeMode.id = SCOREBOARD_NAME_TIMEMODE;
        _leaderboardTimeMode.LoadScores(ScoresLoadedTimeMode);

    }
}
