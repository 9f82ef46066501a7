/*
 * Drives a main menu whose choice follows the rotation of a sprite named Cannon. Each tick looks
 * up six pairs of option sprites plus the cannon, retrying until the lookups succeed. After that,
 * the cannon's angle picks one of six 60-wide sectors, and only that option's Select sprite is
 * shown. The Select handler reads back which Select sprite is visible and then loads the matching
 * scene or exits. Purchase opens the marketplace or sign-in in trial mode, and a purchase sprite
 * is shown or hidden each tick depending on trial mode.
 */
#region Using Statements

using System;

using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using ValreFen;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

#endregion

namespace StarterGame2D
{
    public class GUIMainMenu : GUISceneview, IGUIScreen, ITickObject
    {
        #region Control Options
        /// <summary>
        /// Values double as indices into opt and sel and as the sector numbers computed in
        /// ProcessTick, so reordering them changes what each sector selects.
        /// </summary>
        public enum Selection
        {
            Puzzle=0,
            Endless=1,
            TimeAttack=2,
            Exit=3,
            Options=4,
            Help=5,
        }

        #endregion

        #region Fields
        /// <summary>
        /// Set only in Select, from whichever sel entry is visible; the initial Puzzle value is
        /// kept if none is.
        /// </summary>
        Selection CurrentSelection = Selection.Puzzle;
        T2DSceneObject[] opt = new T2DSceneObject[6]; //0 puzzle 1 endless 2 timeattack 3 exit 4 options 5 help
        /// <summary>
        /// Parallel to opt: for each index, ProcessTick shows one of opt[i] and sel[i] and hides
        /// the other.
        /// </summary>
        T2DSceneObject[] sel = new T2DSceneObject[6];
        /// <summary>
        /// Becomes true only after the whole lookup block in ProcessTick runs without an exception;
        /// Select ignores presses until then, and the arrays and cannon are read only when it is
        /// true.
        /// </summary>
        bool optionsFound = false;
        int TimeToHighScoreScreen = 1500;
        T2DStaticSprite cannon;
        private MenuControl control;
        private int Time;
        bool selectAllowed = true;
        #endregion

        #region Constructor

        public GUIMainMenu()
        {
            // construct the style and apply to the border
            GUIStyle style = new GUIStyle();

            Name = "Game";
            Style = style;
            Folder = GUICanvas.Instance;

            SetupInput();

            // Registering for ticks is what triggers the object lookups and the cannon-driven
            // highlighting.
            ProcessList.Instance.AddTickCallback(this);

            Game.Instance.se.MainMenuMusic();
        }

        #endregion
        #region input

        private void SetupInput()
        {
            // Make callback
            InputMap.MakeDelegate makeDelegate = null;

            // Break callback
            InputMap.BreakDelegate breakDelegate = null;


            // Select
            breakDelegate = new InputMap.BreakDelegate(Select);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 1024, makeDelegate, breakDelegate);

            // Purchase
            breakDelegate = new InputMap.BreakDelegate(Purchase);
            // Purchase is bound the same way, to 8192, with only a break delegate.
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 8192, makeDelegate, breakDelegate);
        }

        #endregion

        #region Input Callbacks

        private void Select()
        {
            // Only the first select once the scene objects are found does anything; later presses
            // are ignored for the life of this screen.
            if (selectAllowed && optionsFound)
            {
                selectAllowed = false;
                int select=0;
                // Every index is checked, so if more than one sel sprite were visible the highest
                // index would win; ProcessTick leaves exactly one visible.
                for(select=0;select<=5;select++)
                {
                    if(sel[select].Visible)
                        CurrentSelection = (Selection)select;
                    
                }
            // Endless and TimeAttack both open EndlessOptions and differ only in Properties.Type;
            // Exit quits without marking this screen for deletion, while every other case loads a
            // scene and marks it.
            switch (CurrentSelection)
            {
                case Selection.Puzzle:
                    Properties.Type= Properties.GameType.Puzzle;
                    Game.Instance.LoadNewScene("Main", "LevelSelect");
                    MarkForDelete = true;
                    break;

                case Selection.Endless:
                    Properties.Type= Properties.GameType.Endless;
                    Game.Instance.LoadNewScene("Main", "EndlessOptions");
                    MarkForDelete = true;
                    break;

                case Selection.TimeAttack:
                    Properties.Type = Properties.GameType.TimeAttack; 
                    Game.Instance.LoadNewScene("Main", "EndlessOptions");
                    MarkForDelete = true;
                    break;

                case Selection.Options:
                    Game.Instance.LoadNewScene("Main", "Options");
                    MarkForDelete = true;
                    break;

                case Selection.Help:
                    Game.Instance.LoadNewScene("Main", "Help");
                    MarkForDelete = true;
                    break;
                case Selection.Exit:

                    Game.Instance.Exit();
                    break;
            }
            }
        }
        private void Purchase()
        {
            try{
                // Outside trial mode Purchase does nothing.
                if(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    bool allowed=false;
                    // OnlyPlayer 0 to 3 maps to PlayerIndex One to Four. The marketplace opens
                    // only for a signed-in gamer at that index whose privileges allow purchasing
                    // content, and any other value falls through with allowed still false.
                    switch(FBEngine.playerManager.OnlyPlayer)
                    {
                        case 0:
                            if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.One]!=null)
                                if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.One].Privileges.AllowPurchaseContent)
                                {
                                    Guide.ShowMarketplace(PlayerIndex.One);
                                    allowed=true;
                                }
                            break;
                        case 1:
                            if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Two]!=null)
                                if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Two].Privileges.AllowPurchaseContent)
                            {
                                Guide.ShowMarketplace(PlayerIndex.Two);
                                allowed=true;
                            }
                            break;
                        case 2:
                            if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Three]!=null)
                                if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Three].Privileges.AllowPurchaseContent)
                                {
                                    Guide.ShowMarketplace(PlayerIndex.Three);
                                    allowed=true;
                                }
                            break;
                        case 3:
                             if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Four]!=null)
                                if(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.Four].Privileges.AllowPurchaseContent)
                                {
                                    Guide.ShowMarketplace(PlayerIndex.Four);
                                    allowed=true;
                                }
                            break;
                        default:
                            break;
                    }
                    if(!allowed)
                    {
                        // Shows the sign-in guide with one pane and online profiles only, whenever
                        // the marketplace wasn't opened.
                        Guide.ShowSignIn(1,true);
                    }

                }

            }
            catch{
                // If anything above throws, the sign-in prompt is tried once more in trial mode,
                // and a second failure is swallowed.
                try{
                    if(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                    {
                        Guide.ShowSignIn(1,true);
                    }
                }
                catch{
                }
            }


            
        }
        #endregion

        #region ITickObject
        public void ProcessTick(Move move, float elapsed)
        {
            // Lookups are retried each tick until the block runs without an exception; one that
            // throws leaves optionsFound false for the next try.
            if (!optionsFound)
            {
                try
                {
                    opt[0] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Puzzle");
                    sel[0] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PuzzleSelect");
                    opt[1] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Endless");
                    sel[1] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("EndlessSelect");
                    opt[2] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TimeAttack");
                    sel[2] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TimeAttackSelect");
                    opt[3] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Exit");
                    sel[3] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ExitSelect");
                    opt[4] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Options");
                    sel[4] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OptionsSelect");
                    opt[5] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Help");
                    sel[5] = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("HelpSelect");
                    cannon = TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Cannon");
                    control = cannon.Components.FindComponent<MenuControl>();

                    optionsFound = true;
                }
                catch
                {
                    optionsFound = false;
                }
            }

            

            if (optionsFound)
            {
                int select = 0;
                // Six sectors 60 wide, centred on 0, 60, 120, 180, 240 and 300. A rotation below
                // 30 or at 330 and above gives 0. For example, 100 falls in 90 to 150 and picks 2
                // (TimeAttack), and 200 picks 3 (Exit).
                if (cannon.Rotation < 30)
                {
                    select = 0;
                }
                else if (cannon.Rotation >= 30 && cannon.Rotation < 90)
                {
                    select = 1;
                }
                else if (cannon.Rotation >= 90 && cannon.Rotation < 150)
                {
                    select = 2;
                }
                else if (cannon.Rotation >= 150 && cannon.Rotation < 210)
                {
                    select = 3;
                }
                else if (cannon.Rotation >= 210 && cannon.Rotation < 270)
                {
                    select = 4;
                }
                else if (cannon.Rotation >= 270 && cannon.Rotation < 330)
                {
                    select = 5;
                }
                else
                {
                    select = 0;
                }


                // Shows sel and hides opt at the chosen index and does the reverse at every other
                // index, leaving exactly one sel sprite visible for Select to read.
                for (int ctr = 0; ctr <= 5; ctr++)
                {
                        if (ctr == select)
                        {
                            sel[ctr].Visible = true;
                            opt[ctr].Visible = false;
                        }
                        else
                        {
                            opt[ctr].Visible = true;
                            sel[ctr].Visible = false;
                        }
                    
                }
            }

            try
            {
                // Runs every tick regardless of optionsFound; an exception from the lookup or the
                // trial-mode query is swallowed and leaves visibility unchanged.
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("purchase").Visible = true;
                }
                else
                {
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("purchase").Visible = false;
                }
            }
            catch { }
        }

        public void InterpolateTick(float k)
        {

        }
        #endregion
    }
}
