namespace GooglePlayGames.BasicApi
{
    /**
     * A listener that is notified once a requested state is loaded from the cloud.
     */
    public interface OnStateLoadedListener
    {
        void OnStateLoaded(bool success, int slot, byte[] data);

        void OnStateSaved(bool success, int slot);

        /// <summary>
        /// Returns the bytes to keep when local and cloud data for a slot differ.
        /// </summary>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
    }
}
