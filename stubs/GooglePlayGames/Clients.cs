// Stand-in for the Google Play Games plugin's clients: no Play Games service can be reached here.
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Empty here, though the plugin's interface declares members.
	/// </summary>
	public interface IPlayGamesClient { }

	public class DummyClient : IPlayGamesClient { }
}

namespace GooglePlayGames.Android
{
	public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient { }
}
