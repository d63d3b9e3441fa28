using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// Factory that creates platform objects based on current platform.
    /// </summary>
    class PlayGamesClientFactory
    {
        /// <summary>
        /// Gets the platform play games client.
        /// </summary>
        /// <returns>The platform play games client. A different implementation
        /// depending on current platform.</returns>
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // The editor always gets a DummyClient; every non-editor run, whatever the target
            // platform, gets an AndroidClient.
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            return new GooglePlayGames.Android.AndroidClient();
        }
    }
}
