/*
 * Implements AppStateClient by throwing NotImplementedException with the constructor's message
 * from both load and update calls, ignoring slot, data and listener.
 */
namespace GooglePlayGames.Native
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            // The message is stored once and reused for each thrown exception.
            mMessage = Misc.CheckNotNull(message);
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(mMessage);
        }
    }
}
