// Stand-in for XNA's GamerServices (console services that can't be had): the game is unpaid (trial)
// unless a test's own call sets Guide.SimulateTrialMode, nobody is signed in, the store and sign-in
// open nothing, and the on-screen keyboard reads one line from the console.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static Task<string> _keyboard;

        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        /// <summary>True while the keyboard is waiting for its line.</summary>
        public static bool IsVisible { get { return _keyboard != null && !_keyboard.IsCompleted; } }

        public static void ShowMarketplace(PlayerIndex player) { }

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description,
            string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + description + " [" + defaultText + "]");
            _keyboard = Task.Run(() =>
            {
                string line = Console.In.ReadLine();
                return string.IsNullOrEmpty(line) ? defaultText : line;
            });
            if (callback != null)
                _keyboard.ContinueWith(task => callback(task));
            return _keyboard;
        }

        public static string EndShowKeyboardInput(IAsyncResult result) { return ((Task<string>)result).Result; }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }
}
