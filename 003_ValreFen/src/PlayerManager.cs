/*
 * Tracks sign-in state for controllers 1 to 4 through XNA's SignedInGamer list. PlayerSignedIn
 * first asks FBEngine.controllerManager whether the controller is plugged in, then looks up the
 * gamer at the matching PlayerIndex and caches it in signedInPlayer. PurchaseAllowed passes that
 * result straight through. Arrays have five entries so player numbers index them directly.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework.GamerServices;
using GarageGames.Torque.Materials;

#endregion

namespace ValreFen
{
    public class PlayerManager
    {
        private int SinglePlayer;
        private SignedInGamer[] signedInPlayer = new SignedInGamer[5];
        private string[] playerName = new string[5];
        private string[] playerScoreName = new string[5];
        private bool[] playerData = new bool[5];

        private readonly string playerNameDefault = "Not Signed In";
        /// <summary>
        /// Read once when the PlayerManager is built, so FBEngine.controllerManager must already
        /// exist; later changes to OnlyController are not seen here.
        /// </summary>
        public int OnlyPlayer = FBEngine.controllerManager.OnlyController;

        public PlayerManager()
        {
            // Every slot, including the unused slot 0, starts with no gamer and "Not Signed In" as
            // both display and score name.
            for (int x = 0; x <= 4; x++)
            {
                signedInPlayer[x] = null;
                playerName[x] = playerNameDefault;
                playerScoreName[x] = playerNameDefault;
                playerData[x] = false;
            }
        }

        public bool PlayerSignedIn(int player)
        {
            try
            {
                // An unplugged controller returns false without touching signedInPlayer, and any
                // exception from these lookups also becomes false.
                if (FBEngine.controllerManager.ControllerXPluggedIn(player))
                {
                    switch (player)
                    {
                        case 1:
                            if (SignedInGamer.SignedInGamers[PlayerIndex.One] != null)
                            {
                                // The cache is written only on success, so a false result leaves
                                // any earlier gamer in place.
                                signedInPlayer[player] = SignedInGamer.SignedInGamers[PlayerIndex.One];
                                return true;
                            }
                            break;

                        case 2:
                            if (SignedInGamer.SignedInGamers[PlayerIndex.Two] != null)
                            {
                                signedInPlayer[player] = SignedInGamer.SignedInGamers[PlayerIndex.Two];
                                return true;
                            }
                            break;

                        case 3:
                            if (SignedInGamer.SignedInGamers[PlayerIndex.Three] != null)
                            {
                                signedInPlayer[player] = SignedInGamer.SignedInGamers[PlayerIndex.Three];
                                return true;
                            }
                            break;

                        case 4:
                            if (SignedInGamer.SignedInGamers[PlayerIndex.Four] != null)
                            {
                                signedInPlayer[player] = SignedInGamer.SignedInGamers[PlayerIndex.Four];
                                return true;
                            }
                            break;

                        // Player numbers outside 1 to 4, including 0, return false here.
                        default:
                            return false;
                    }
                }

                // Reached when the controller check fails, or when the matching index has no
                // signed-in gamer: nobody is signed in there.
                return false;
            }
            catch
            {
                return false;
            }
        }

        public bool PurchaseAllowed(int player)
        {
            // Purchase permission depends only on sign-in, with the same controller check and
            // caching side effect.
            if (PlayerSignedIn(player))
            {
                return true;
            }

            return false;
        }



    }
}
