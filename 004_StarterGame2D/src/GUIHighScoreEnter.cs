using System;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework.Input;
#if !XBOX
using GarageGames.Torque.Input;
#endif
using ValreFen;
using Microsoft.Xna.Framework.GamerServices;

namespace StarterGame2D
{
    /// <summary>
    /// High score entry GUI. Lets the player enter a name for a new high score.
    /// </summary>
    public class GUIHighScoreEnter : GUISceneview, IGUIScreen, ITickObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GUIHighScoreEnter( int LocationToEnter )
        {
            GUIStyle cStyle = new GUIStyle();
            base.Name = "HighScoreEnter";
            Style = cStyle;
            Folder = GUICanvas.Instance;

            Location = LocationToEnter;
            Name = Game.Instance.dataGame.PlayerName;
            if (Name.Length != 0)
            {
                if (Name.Length == 1)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(0, 0);

                }
                else if (Name.Length == 2)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(40, 0);
                }
                else if (Name.Length == 3)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(0, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(80, 0);
                }
                else if (Name.Length == 4)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(120, 0);
                }
                else if (Name.Length == 5)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-160, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(0, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(160, 0);
                }
                else if (Name.Length == 6)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-200, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(-40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                    cSprite.Position = new Vector2(200, 0);
                }
                else if (Name.Length == 7)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-240, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-160, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(-80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(0, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                    cSprite.Position = new Vector2(160, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                    cSprite.Position = new Vector2(240, 0);
                }
                else if (Name.Length == 8)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-280, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-200, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(-120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(-40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                    cSprite.Position = new Vector2(120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                    cSprite.Position = new Vector2(200, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                    cSprite.Position = new Vector2(280, 0);
                }
                else if (Name.Length == 9)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-320, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-240, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(-160, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(-80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(0, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                    cSprite.Position = new Vector2(80, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                    cSprite.Position = new Vector2(160, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                    cSprite.Position = new Vector2(240, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8");
                    cSprite.Position = new Vector2(320, 0);
                }
                else if (Name.Length == 10)
                {
                    T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                    cSprite.Position = new Vector2(-360, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                    cSprite.Position = new Vector2(-280, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                    cSprite.Position = new Vector2(-200, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                    cSprite.Position = new Vector2(-120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                    cSprite.Position = new Vector2(-40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                    cSprite.Position = new Vector2(40, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                    cSprite.Position = new Vector2(120, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                    cSprite.Position = new Vector2(200, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8");
                    cSprite.Position = new Vector2(280, 0);

                    cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9");
                    cSprite.Position = new Vector2(360, 0);
                }
            }
            SetupInput();

            // Finally, register with the simulation
            ProcessList.Instance.AddTickCallback(this);
        }

        #region Private Properties

        private int Location;
        private string Name;
        IAsyncResult KeyboardResult;

        #endregion

        #region Private Methods

        /// <summary>
        /// Set our Input callbacks
        /// </summary>
        private void SetupInput()
        {
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, (int)InputMap.SpecialKeys.Enter, null, AcceptName);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, (int)Buttons.Start, null, AcceptName);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, (int)InputMap.SpecialKeys.Escape, null, ChangeName);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, (int)Buttons.Back, null, ChangeName);
        }

        void AcceptName()
        {
            switch (Properties.Type)
            {
                case Properties.GameType.Puzzle:
                    for (int i = 1; i <= 9; i++)
                    {
                        if (Location >= i)
                        {
                            Game.Instance.dataGame.HighScore[i - 1] = Game.Instance.dataGame.HighScore[i];
                            Game.Instance.dataGame.Name[i - 1] = Game.Instance.dataGame.Name[i];
                        }
                    }
                    Game.Instance.dataGame.HighScore[Location] = Properties.Score;
                    Game.Instance.dataGame.Name[Location] = Name;
                    Game.Instance.dataGame.PlayerName = Name;
                    break;
                case Properties.GameType.TimeAttack:
                    for (int i = 1; i <= 9; i++)
                    {
                        if (Location >= i)
                        {
                            Game.Instance.dataGame.TimeAttackHighScore[i - 1] = Game.Instance.dataGame.TimeAttackHighScore[i];
                            Game.Instance.dataGame.TimeAttackName[i - 1] = Game.Instance.dataGame.TimeAttackName[i];
                        }
                    }
                    Game.Instance.dataGame.TimeAttackHighScore[Location] = Properties.Score;
                    Game.Instance.dataGame.TimeAttackName[Location] = Name;
                    Game.Instance.dataGame.PlayerName = Name;
                    break;
            }

            if (Game.Instance.SaveGame())
            {
                Game.Instance.LoadNewScene("EnterHighScore", "HighScore");
                MarkForDelete = true;
            }

        }

        void ChangeName()
        {
            if (!Guide.IsVisible)
            {
                string title = "Name";
                string description = "Please enter your name";
                switch (FBEngine.controllerManager.OnlyController)
                {
                    case (int)ControllerManager.Controller.CONTROLLER_ONE:
                        KeyboardResult = Guide.BeginShowKeyboardInput(PlayerIndex.One, title, description, Name, null, null);
                        break;
                    case (int)ControllerManager.Controller.CONTROLLER_TWO:
                        KeyboardResult = Guide.BeginShowKeyboardInput(PlayerIndex.Two, title, description, Name, null, null);
                        break;
                    case (int)ControllerManager.Controller.CONTROLLER_THREE:
                        KeyboardResult = Guide.BeginShowKeyboardInput(PlayerIndex.Three, title, description, Name, null, null);
                        break;
                    case (int)ControllerManager.Controller.CONTROLLER_FOUR:
                        KeyboardResult = Guide.BeginShowKeyboardInput(PlayerIndex.Four, title, description, Name, null, null);
                        break;
                }
            }
        }
        #endregion

        #region ITickObject Members

        /// <summary>
        /// Tick object processing function.  Called from the simulation, this allows you to run code
        /// every time the simulation time step is processed.
        /// </summary>
        /// <param name="move">Move structure, not currently used.</param>
        /// <param name="dt">Engine time from the Simulation.</param>
        public void ProcessTick(Move move, float dt)
        {
            try
            {
                if (KeyboardResult != null && KeyboardResult.IsCompleted)
                {
                    Name = Guide.EndShowKeyboardInput(KeyboardResult) ?? Name;
                    if (Name.Length >= 10)
                    {
                        Name = Name.Substring(0, 10);
                    }
                    KeyboardResult = null;
                    if (Name.Length == 0)
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 1)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(0, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;

                    }
                    else if (Name.Length == 2)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(40, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 3)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(0, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(80, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 4)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(120, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 5)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-160, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(0, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(160, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 6)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-200, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(-40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                        cSprite.Position = new Vector2(200, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 7)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-240, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-160, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(-80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(0, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                        cSprite.Position = new Vector2(160, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                        cSprite.Position = new Vector2(240, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 8)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-280, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-200, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(-120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(-40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                        cSprite.Position = new Vector2(120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                        cSprite.Position = new Vector2(200, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                        cSprite.Position = new Vector2(280, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 9)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-320, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-240, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(-160, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(-80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(0, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                        cSprite.Position = new Vector2(80, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                        cSprite.Position = new Vector2(160, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                        cSprite.Position = new Vector2(240, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8");
                        cSprite.Position = new Vector2(320, 0);
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                    }
                    else if (Name.Length == 10)
                    {
                        T2DStaticSprite cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0");
                        cSprite.Position = new Vector2(-360, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1");
                        cSprite.Position = new Vector2(-280, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2");
                        cSprite.Position = new Vector2(-200, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3");
                        cSprite.Position = new Vector2(-120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4");
                        cSprite.Position = new Vector2(-40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5");
                        cSprite.Position = new Vector2(40, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6");
                        cSprite.Position = new Vector2(120, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7");
                        cSprite.Position = new Vector2(200, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8");
                        cSprite.Position = new Vector2(280, 0);

                        cSprite = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9");
                        cSprite.Position = new Vector2(360, 0);
                    }
                }

            }
            catch
            {
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("0").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("8").MaterialRegionIndex = 62;
                TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("9").MaterialRegionIndex = 62;
                Name = " ";
            }

            //---------------------------------------------------------------------

            try
            {
                for (int i = 0; i <= 9; i++ )
                {
                    if (Name.Length > i)
                    {
                        if (Name.Substring(i, 1) == "A")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 0;
                        }
                        else if (Name.Substring(i, 1) == "B")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 1;
                        }
                        else if (Name.Substring(i, 1) == "C")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 2;
                        }
                        else if (Name.Substring(i, 1) == "D")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 3;
                        }
                        else if (Name.Substring(i, 1) == "E")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 4;
                        }
                        else if (Name.Substring(i, 1) == "F")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 5;
                        }
                        else if (Name.Substring(i, 1) == "G")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 6;
                        }
                        else if (Name.Substring(i, 1) == "H")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 7;
                        }
                        else if (Name.Substring(i, 1) == "I")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 8;
                        }
                        else if (Name.Substring(i, 1) == "J")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 9;
                        }
                        else if (Name.Substring(i, 1) == "K")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 10;
                        }
                        else if (Name.Substring(i, 1) == "L")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 11;
                        }
                        else if (Name.Substring(i, 1) == "M")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 12;
                        }
                        else if (Name.Substring(i, 1) == "N")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 13;
                        }
                        else if (Name.Substring(i, 1) == "O")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 14;
                        }
                        else if (Name.Substring(i, 1) == "P")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 15;
                        }
                        else if (Name.Substring(i, 1) == "Q")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 16;
                        }
                        else if (Name.Substring(i, 1) == "R")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 17;
                        }
                        else if (Name.Substring(i, 1) == "S")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 18;
                        }
                        else if (Name.Substring(i, 1) == "T")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 19;
                        }
                        else if (Name.Substring(i, 1) == "U")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 20;
                        }
                        else if (Name.Substring(i, 1) == "V")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 21;
                        }
                        else if (Name.Substring(i, 1) == "W")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 22;
                        }
                        else if (Name.Substring(i, 1) == "X")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 23;
                        }
                        else if (Name.Substring(i, 1) == "Y")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 24;
                        }
                        else if (Name.Substring(i, 1) == "Z")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 25;
                        }
                        else if (Name.Substring(i, 1) == "a")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 26;
                        }
                        else if (Name.Substring(i, 1) == "b")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 27;
                        }
                        else if (Name.Substring(i, 1) == "c")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 28;
                        }
                        else if (Name.Substring(i, 1) == "d")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 29;
                        }
                        else if (Name.Substring(i, 1) == "e")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 30;
                        }
                        else if (Name.Substring(i, 1) == "f")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 31;
                        }
                        else if (Name.Substring(i, 1) == "g")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 32;
                        }
                        else if (Name.Substring(i, 1) == "h")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 33;
                        }
                        else if (Name.Substring(i, 1) == "i")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 34;
                        }
                        else if (Name.Substring(i, 1) == "j")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 35;
                        }
                        else if (Name.Substring(i, 1) == "k")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 36;
                        }
                        else if (Name.Substring(i, 1) == "l")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 37;
                        }
                        else if (Name.Substring(i, 1) == "m")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 38;
                        }
                        else if (Name.Substring(i, 1) == "n")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 39;
                        }
                        else if (Name.Substring(i, 1) == "o")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 40;
                        }
                        else if (Name.Substring(i, 1) == "p")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 41;
                        }
                        else if (Name.Substring(i, 1) == "q")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 42;
                        }
                        else if (Name.Substring(i, 1) == "r")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 43;
                        }
                        else if (Name.Substring(i, 1) == "s")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 44;
                        }
                        else if (Name.Substring(i, 1) == "t")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 45;
                        }
                        else if (Name.Substring(i, 1) == "u")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 46;
                        }
                        else if (Name.Substring(i, 1) == "v")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 47;
                        }
                        else if (Name.Substring(i, 1) == "w")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 48;
                        }
                        else if (Name.Substring(i, 1) == "x")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 49;
                        }
                        else if (Name.Substring(i, 1) == "y")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 50;
                        }
                        else if (Name.Substring(i, 1) == "z")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 51;
                        }
                        else if (Name.Substring(i, 1) == "0")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 52;
                        }
                        else if (Name.Substring(i, 1) == "1")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 53;
                        }
                        else if (Name.Substring(i, 1) == "2")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 54;
                        }
                        else if (Name.Substring(i, 1) == "3")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 55;
                        }
                        else if (Name.Substring(i, 1) == "4")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 56;
                        }
                        else if (Name.Substring(i, 1) == "5")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 57;
                        }
                        else if (Name.Substring(i, 1) == "6")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 58;
                        }
                        else if (Name.Substring(i, 1) == "7")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 59;
                        }
                        else if (Name.Substring(i, 1) == "8")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 60;
                        }
                        else if (Name.Substring(i, 1) == "9")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 61;
                        }
                        else if (Name.Substring(i, 1) == " ")
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 62;
                        }
                        else
                        {
                            TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 62;
                        }
                    }

                        //-------------------------------------------------------------------------------
                    else
                    {
                        TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>(i.ToString()).MaterialRegionIndex = 62;
                    }
                }
            }
            catch {
                
            }
        }
        #endregion

        #region ITickObject Members

        /// <summary>
        /// Interpolate tick function. Called after the simulation has been ticked (i.e. after ProcessTick).  This is
        /// used to interpolate for evenly occuring non-physics based visual effects based on the elapsed time for the
        /// current frame.
        /// </summary>
        /// <param name="k">The percentage of elapsed time included in this interpolation.</param>
        public void InterpolateTick(float k)
        {

        }

        #endregion
    }
}
