// Stand-in for UnityEngine.Application and NetworkReachability (the Unity engine is not available here).
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // $GAME_DATA_DIR when set (read on every call, so tests can point it at a fresh folder),
        // else a folder under the user's local data folder.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IdlePetShop");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        // From the machine: not reachable when no interface but loopback is up.
        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }
}
