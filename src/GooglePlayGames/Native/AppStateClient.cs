namespace GooglePlayGames.Native
{
    /**
     * A client for loading and saving app state slots.
     */
    internal interface AppStateClient
    {
		/// <summary>
		/// The result of both calls comes back through the listener, not as a return value.
		/// </summary>
		void LoadState( int slot, GooglePlayGames.BasicApi.OnStateLoadedListener listener );
        
        void UpdateState( int slot, byte[] data, GooglePlayGames.BasicApi.OnStateLoadedListener listener );
    }
}
