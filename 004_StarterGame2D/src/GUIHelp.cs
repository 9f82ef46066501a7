using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using ValreFen;

namespace StarterGame2D
{
    /// <summary>
    /// Help screen: four pages turned with DPad left and right, drawn as the pause menu draws its
    /// help pages, one material per page on the "HelpBackground" sprite. B returns to the main menu.
    /// </summary>
    public class GUIHelp : GUISceneview, IGUIScreen, ITickObject
    {
        int menuHelpPage = 1;
        /// <summary>
        /// Cleared by the first Back, so a repeated press cannot load the main menu twice.
        /// </summary>
        bool selectAllowed = true;

        public GUIHelp()
        {
            GUIStyle style = new GUIStyle();
            Name = "Help";
            Style = style;
            Folder = GUICanvas.Instance;

            SetupInput();

            ProcessList.Instance.AddTickCallback(this);
        }

        private void SetupInput()
        {
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 262144, null, Left); //DPad Left
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 524288, null, Right); //DPad Right
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 2048, null, Back); //B
        }

        private void Left()
        {
            // Pages run from 1 to 4; stepping past either end plays the error sound.
            if (menuHelpPage > 1)
            {
                menuHelpPage--;
                Game.Instance.se.Select();
            }
            else Game.Instance.se.Error();
        }

        private void Right()
        {
            if (menuHelpPage < 4)
            {
                menuHelpPage++;
                Game.Instance.se.Select();
            }
            else Game.Instance.se.Error();
        }

        private void Back()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                Game.Instance.LoadNewScene("Help", "Main");
                MarkForDelete = true;
            }
        }

        public void ProcessTick(Move move, float dt)
        {
            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("HelpBackground").Material = TorqueObjectDatabase.Instance.FindObject<GarageGames.Torque.Materials.RenderMaterial>("pauseHelp" + menuHelpPage + "Material");
        }

        public void InterpolateTick(float k)
        {
        }
    }
}
