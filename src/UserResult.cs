using UnityEngine.SocialPlatforms;

/// <summary>
/// One player's leaderboard score, and whether the player is a friend of the local user.
/// </summary>
public class UserResult
{
    public UserResult(bool isFriend, int score, IUserProfile profile)
    {
        IsFriend = isFriend;
        Score = score;
        Profile = profile;
    }

    public bool IsFriend { get; private set; }

    public int Score { get; private set; }

    public IUserProfile Profile { get; private set; }
}
