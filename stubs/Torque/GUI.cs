// Stand-in for the GarageGames.Torque engine (not available): the GUI canvas and its screens. There
// is no renderer; the canvas only knows which screen has the input.
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;

namespace GarageGames.Torque.GUI
{
    public interface IGUIScreen { }

    public class GUIStyle { }

    public class GUICanvas
    {
        public static GUICanvas Instance { get; } = new GUICanvas();

        internal GUISceneview ContentControl { get; set; }

        public void SetContentControl(GUISceneview control) { ContentControl = control; }
    }

    public class GUISceneview : TorqueObject
    {
        private GUICanvas _folder;

        public GUISceneview() { }

        public GUIStyle Style { get; set; }

        /// <summary>Placing a screen on the canvas registers it, with the scene being loaded.</summary>
        public GUICanvas Folder
        {
            get { return _folder; }
            set { _folder = value; TorqueObjectDatabase.Instance.Register(this); }
        }

        public InputMap InputMap { get; } = new InputMap();
    }
}
