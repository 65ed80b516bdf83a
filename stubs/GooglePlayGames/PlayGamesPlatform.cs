// Stand-in for the Google Play Games plug-in: activating it leaves Social on the leaderboard
// stand-in.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate()
        {
        }
    }
}
