/*
 * Selects reading from cache or network, or from network only.
 */
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
