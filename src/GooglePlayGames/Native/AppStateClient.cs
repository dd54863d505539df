/*
 * Internal interface that loads or writes byte data by integer slot, passing a listener.
 */
namespace GooglePlayGames.Native {
    using GooglePlayGames.BasicApi;

    internal interface AppStateClient {
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
