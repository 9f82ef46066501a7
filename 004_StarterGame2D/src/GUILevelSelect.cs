/*
 * Runs a level-select screen laid out as seven rows of 5, 9, 11, 15, 11, 9 and 5 cells, 65 levels
 * in all, each drawn by a scene sprite named row.column. The constructor dims the sprite of each
 * locked level, binds six input commands and starts the menu music. The shared fields x and y hold
 * the cursor's column and row. The movement handlers change them and play a select or error sound,
 * then MoveCursor snaps the Cursor object onto that cell's sprite. Select or Back, whichever comes
 * first, leaves the screen, and a one-shot flag blocks any later press.
 */
using System;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using ValreFen;


namespace StarterGame2D 
{
    /// <summary>
    /// Works both as a scene view placed on the GUI canvas and as an IGUIScreen. It keeps all
    /// cursor state for the grid itself and reads level unlock flags from Game.Instance.dataGame
    /// without ever writing them.
    /// </summary>
    public class GUILevelSelect : GUISceneview, IGUIScreen
    {
        // *******************************************
        // Initialisation 
        // *******************************************

        float LevelHide = 0.1f;
        /// <summary>
        /// Cursor column, 1-based within the current row. Its upper bound depends on y (5, 9, 11,
        /// 15, 11, 9, 5 for rows 1 to 7), so every handler that changes y also remaps x to stay
        /// inside the new row.
        /// </summary>
        int x = 1;
        /// <summary>
        /// Cursor row, 1 at the top to 7 at the bottom. Together with x it starts at (1,1), which
        /// is level 1, the one level the constructor has no case to dim.
        /// </summary>
        int y = 1;
        /// <summary>
        /// One-shot latch shared by Select and Back: the first of them to run clears it, and
        /// nothing in this class sets it back, so every later press of either does nothing.
        /// </summary>
        bool selectAllowed = true;

        /// <summary>
        /// Builds the screen in a fixed order: GUI properties first, then dimming of locked levels,
        /// then input bindings and music. The dimming step looks each sprite up by name in
        /// TorqueObjectDatabase as it runs.
        /// </summary>
        public GUILevelSelect() : base()
        {
            // Just inits stuff at the moment
            GUIStyle myStyle = new GUIStyle();
            // The same string is the first argument Back later passes to LoadNewScene.
            Name = "LevelSelect";
            // A new default GUIStyle is created here for this view alone, so it is not shared with
            // other controls.
            Style = myStyle;
            // Places the view under the canvas singleton.
            Folder = GUICanvas.Instance;


           
            // Walks level numbers 1 to 65 in order, the same numbering CheckLevelAvailability and
            // Select use. AvailableLevel is read at indexes 1 to 65 with no guard here, so index 0
            // is never read and the collection needs at least 66 entries.
            for (int m = 1; m <= 65; m++)
            {
                // Only locked levels are touched; sprites of unlocked levels keep whatever
                // visibility the scene gave them. Level 1 has no case below, so it is never dimmed
                // even when its flag is false.
                if (!Game.Instance.dataGame.AvailableLevel[m])
                    switch (m)
                    {
                        // Each case pairs a level number with the sprite named row.column, using
                        // the same layout as CheckLevelAvailability: level 2 is row 1, column 2.
                        case 2:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1.2")).VisibilityLevel= LevelHide;
                            break;
                        case 3:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1.3")).VisibilityLevel = LevelHide;
                            break;
                        case 4:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1.4")).VisibilityLevel = LevelHide;
                            break;
                        case 5:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("1.5")).VisibilityLevel = LevelHide;
                            break;

                        // Row 2 holds levels 6 to 14, nine cells, so level 6 is 2.1 and level 14
                        // is 2.9.
                        case 6:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.1")).VisibilityLevel = LevelHide;
                            break;
                        case 7:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.2")).VisibilityLevel = LevelHide;
                            break;
                        case 8:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.3")).VisibilityLevel = LevelHide;
                            break;
                        case 9:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.4")).VisibilityLevel = LevelHide;
                            break;
                        case 10:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.5")).VisibilityLevel = LevelHide;
                            break;
                        case 11:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.6")).VisibilityLevel = LevelHide;
                            break;
                        case 12:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.7")).VisibilityLevel = LevelHide;
                            break;
                        case 13:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.8")).VisibilityLevel = LevelHide;
                            break;
                        case 14:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("2.9")).VisibilityLevel = LevelHide;
                            break;

                        // Row 3 holds levels 15 to 25, eleven cells.
                        case 15:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.1")).VisibilityLevel = LevelHide;
                            break;
                        case 16:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.2")).VisibilityLevel = LevelHide;
                            break;
                        case 17:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.3")).VisibilityLevel = LevelHide;
                            break;
                        case 18:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.4")).VisibilityLevel = LevelHide;
                            break;
                        case 19:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.5")).VisibilityLevel = LevelHide;
                            break;
                        case 20:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.6")).VisibilityLevel = LevelHide;
                            break;
                        case 21:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.7")).VisibilityLevel = LevelHide;
                            break;
                        case 22:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.8")).VisibilityLevel = LevelHide;
                            break;
                        case 23:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.9")).VisibilityLevel = LevelHide;
                            break;
                        // Two-digit columns give names such as 3.10 for level 24. These match the
                        // names MoveCursor builds by joining y, a dot and x as decimal text.
                        case 24:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.10")).VisibilityLevel = LevelHide;
                            break;
                        case 25:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("3.11")).VisibilityLevel = LevelHide;
                            break;

                        // Row 4 is the widest row, fifteen cells for levels 26 to 40.
                        case 26:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.1")).VisibilityLevel = LevelHide;
                            break;
                        case 27:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.2")).VisibilityLevel = LevelHide;
                            break;
                        case 28:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.3")).VisibilityLevel = LevelHide;
                            break;
                        case 29:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.4")).VisibilityLevel = LevelHide;
                            break;
                        case 30:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.5")).VisibilityLevel = LevelHide;
                            break;
                        case 31:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.6")).VisibilityLevel = LevelHide;
                            break;
                        case 32:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.7")).VisibilityLevel = LevelHide;
                            break;
                        case 33:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.8")).VisibilityLevel = LevelHide;
                            break;
                        case 34:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.9")).VisibilityLevel = LevelHide;
                            break;
                        case 35:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.10")).VisibilityLevel = LevelHide;
                            break;
                        case 36:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.11")).VisibilityLevel = LevelHide;
                            break;
                        case 37:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.12")).VisibilityLevel = LevelHide;
                            break;
                        case 38:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.13")).VisibilityLevel = LevelHide;
                            break;
                        case 39:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.14")).VisibilityLevel = LevelHide;
                            break;
                        case 40:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("4.15")).VisibilityLevel = LevelHide;
                            break;

                        // Row 5 holds levels 41 to 51, eleven cells like row 3.
                        case 41:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.1")).VisibilityLevel = LevelHide;
                            break;
                        case 42:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.2")).VisibilityLevel = LevelHide;
                            break;
                        case 43:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.3")).VisibilityLevel = LevelHide;
                            break;
                        case 44:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.4")).VisibilityLevel = LevelHide;
                            break;
                        case 45:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.5")).VisibilityLevel = LevelHide;
                            break;
                        case 46:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.6")).VisibilityLevel = LevelHide;
                            break;
                        case 47:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.7")).VisibilityLevel = LevelHide;
                            break;
                        case 48:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.8")).VisibilityLevel = LevelHide;
                            break;
                        case 49:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.9")).VisibilityLevel = LevelHide;
                            break;
                        case 50:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.10")).VisibilityLevel = LevelHide;
                            break;
                        case 51:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("5.11")).VisibilityLevel = LevelHide;
                            break;

                        // Row 6 holds levels 52 to 60, nine cells like row 2.
                        case 52:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.1")).VisibilityLevel = LevelHide;
                            break;
                        case 53:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.2")).VisibilityLevel = LevelHide;
                            break;
                        case 54:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.3")).VisibilityLevel = LevelHide;
                            break;
                        case 55:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.4")).VisibilityLevel = LevelHide;
                            break;
                        case 56:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.5")).VisibilityLevel = LevelHide;
                            break;
                        case 57:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.6")).VisibilityLevel = LevelHide;
                            break;
                        case 58:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.7")).VisibilityLevel = LevelHide;
                            break;
                        case 59:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.8")).VisibilityLevel = LevelHide;
                            break;
                        case 60:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("6.9")).VisibilityLevel = LevelHide;
                            break;

                        // Row 7 holds the last five levels, 61 to 65, matching the width of row 1.
                        case 61:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7.1")).VisibilityLevel = LevelHide;
                            break;
                        case 62:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7.2")).VisibilityLevel = LevelHide;
                            break;
                        case 63:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7.3")).VisibilityLevel = LevelHide;
                            break;
                        case 64:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7.4")).VisibilityLevel = LevelHide;
                            break;
                        case 65:
                            ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("7.5")).VisibilityLevel =LevelHide;
                            break;
                    }
            }
            
            // Input is bound only after the sprites are set up. Each binding targets the single
            // player returned by OnlyPlayer.
            SetupInput();

            // Starts the menu track through the game's sound object; nothing in this class stops
            // it.
            Game.Instance.se.MainMenuMusic();
            
            
        }


        // *******************************************
        // Player input 
        // *******************************************

        void SetupInput()
        {
            // Each of the six bindings routes one input code to a handler on this instance. The
            // first four go to cursor movement, the fifth to Select and the sixth to Back, with
            // null passed in the same slot for all of them.
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 65536, null, Up);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 131072, null, Down);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 262144, null, Left);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 524288, null, Right);
            // Select and Back both end the screen and share the selectAllowed latch.
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 1024, null, Select);
            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 2048, null, Back);
        }
        /// <summary>
        /// Moves the cursor one row up, choosing the new column from the old one by fixed ranges
        /// per row rather than by searching. The target cell's availability is not consulted,
        /// unlike in Down and Right. Each middle-range mapping is the inverse of the first column
        /// Down tries from the row above.
        /// </summary>
        private void Up()
        {
            switch (y)
            {
                // The top row has nothing above it, so only the error sound plays. MoveCursor
                // still runs after the switch and just re-places the cursor on its current cell.
                case 1:
                    ErrorSound();
                    break;
                // From row 2 (9 cells) to row 1 (5 cells), the middle columns shift left by two,
                // so column 6 becomes column 4. The ends clamp to 1 and 5.
                case 2:
                         switch (x)
                        {
                            case 1:
                            case 2:
                            case 3:
                                // Columns 1 to 3 have no cell two to their left within row 1, so
                                // they all collapse onto column 1.
                                x = 1;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                x = x - 2;
                                break;
                            case 8:
                            case 9:
                                // Columns 8 and 9 would land on 6 and 7, past row 1's last column,
                                // so they clamp to 5.
                                x = 5;
                                break;
                        }
                        // The row changes only after x has been remapped, because the switch above
                        // reads x as a column of the old row.
                        y = y - 1;
                        ChangeSelectSound();
                        break;
                    // From row 3 (11 cells) to row 2 (9 cells), columns 3 to 10 shift left by one,
                    // so column 10 becomes 9. Columns 1 and 2 both go to 1, and column 11 clamps
                    // to 9.
                    case 3:
                        switch (x)
                        {
                            case 1:
                            case 2:
                                x = 1;
                                break;
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                x = x - 1;
                                break;
                            case 11:
                                x = 9;
                                break;
                        }
                        y = y-1;
                        ChangeSelectSound();
                        break;
                    // From row 4 (15 cells) to row 3 (11 cells), columns 4 to 13 shift left by
                    // two, so column 13 becomes 11, the last column of row 3. Columns 14 and 15
                    // clamp there too.
                    case 4:
                        switch (x)
                        {
                            case 1:
                            case 2:
                            case 3:
                                x = 1;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                x = x - 2;
                                break;
                            case 14:
                            case 15:
                                x = 11;
                                break;
                        }
                        y = y - 1;
                        ChangeSelectSound();
                        break;
                    // Going up from here the rows grow wider, so every column fits. Row 5 to row 4
                    // adds two, turning column 11 into 13, which lies within row 4's 15 cells.
                    case 5:
                        x = x + 2;
                        y = y - 1;
                        ChangeSelectSound();
                        break;
                    // Row 6 to row 5 adds one: column 9 becomes 10, within row 5's 11 cells.
                    case 6:
                        x = x + 1;
                        y = y - 1;
                        ChangeSelectSound();
                        break;
                    // Row 7 to row 6 adds two: column 5 becomes 7, within row 6's 9 cells.
                    case 7:
                        x = x + 2;
                        y = y - 1;
                        ChangeSelectSound();
                        break;
            }
            // Runs for every case, including the error case, so the cursor object is re-placed at
            // x and y after each Up.
            MoveCursor();

    

        }

        

        #region Movement

        /// <summary>
        /// Moves the cursor one row down to the nearest unlocked cell. Each case tries a first
        /// column offset from x, then steps one column left at a time until CheckLevelAvailability
        /// accepts a cell or the offset range ends. If nothing qualifies, x and y stay as they were
        /// and the error sound plays.
        /// </summary>
        private void Down()
        {
            // Set when any branch lands on a cell; it decides whether the error sound plays once
            // the search is over.
            bool movemade = false;
            switch (y)
            {
                // From row 1 the search starts two columns to the right, the inverse of Up's
                // shift, trying offsets 2 down to -4. For example, from column 3 it tries 5, 4, 3,
                // 2 and 1 in row 2, then skips 0 and below.
                case 1:
                    // Go down
                    for(int l=2; l>-5;l--)
                    {
                        // Candidates left of column 1 are skipped. Candidates past the end of row
                        // 2 need no check here, because CheckLevelAvailability returns false for
                        // them.
                        if (x + l >= 1)
                        {
                            if (CheckLevelAvailability(x + l, 2))
                            {
                                x = x + l;
                                y = 2;
                                ChangeSelectSound();
                                // Pushing the loop variable to -100 makes the loop condition fail
                                // at its next check, so the search stops at the first match. Every
                                // loop in Down ends early this way.
                                l = -100;
                                movemade = true;
                            }
                        }
                    }
                    // The error sound is decided only after the whole search, and a failed search
                    // leaves x and y untouched.
                    if (!movemade)
                        ErrorSound();
                    break;
                // From row 2 the offsets run from 1 down to -8. From column 9, the first try is
                // row 3, column 10, then 9, 8 and so on down to column 1.
                case 2:
                    
                    for (int m = 1; m > -9; m--)
                    {
                        if (x + m >= 1)
                        {
                            if (CheckLevelAvailability(x + m, 3))
                            {
                                x = x + m;
                                y = 3;
                                ChangeSelectSound();
                                m = -100;
                                movemade = true;
                            }
                        }
                    }
                    if (!movemade)
                        ErrorSound();
                    break;
                // From row 3 the offsets run from 2 down to -10. Row 4 is wider, so column 11
                // first tries 13 and can still reach as far left as column 1.
                case 3:
                     
                    for (int n = 2; n > -11; n--)
                    {
                        if (x + n >= 1)
                        {
                            if (CheckLevelAvailability(x + n, 4))
                            {
                                x = x + n;
                                y = 4;
                                ChangeSelectSound();
                                n = -100;
                                movemade = true;
                            }
                        }
                    }
                    if (!movemade)
                        ErrorSound();
                    break;
                case 4:
                    // Need to move carefully onto level 5
                    if(x<=2)
                    {
                        // Columns 1 and 2 have no cell two columns to their left, so the only
                        // candidate is row 5, column 1. If that level is locked, the move fails.
                        if (CheckLevelAvailability(1, 5))
                        {
                            x = 1;
                            y = 5;
                            ChangeSelectSound();
                            movemade = true;
                        }
                    }
                    else
                    for (int o = -2; o > -15; o--)
                    {
                        // The upper bound keeps the search inside row 5. From column 15, offsets
                        // -2 and -3 give 13 and 12, which are skipped, so the first real try is
                        // column 11.
                        if (x + o >= 1 && x+o<=11)
                        {
                            if (CheckLevelAvailability(x + o, 5))
                            {
                                x = x + o;
                                y = 5;
                                ChangeSelectSound();
                                o = -100;
                                movemade = true;
                            }
                        }
                    }
                    // The flag also stays false when the single candidate of the narrow-column
                    // branch is locked, so that case plays the error sound as well.
                    if (!movemade)
                        ErrorSound();
                    break;
                    // Need to move carefully onto level 6
                case 5:
                    // From row 5, only column 1 goes straight to row 6, column 1. Other columns
                    // start one column to the left, the inverse of Up's one-column shift from row
                    // 6.
                    if (x == 1)
                    {
                        if (CheckLevelAvailability(1, 6))
                        {
                            x = 1;
                            y = 6;
                            ChangeSelectSound();
                            movemade = true;
                        }
                    }
                    else
                        for (int p = -1; p > -11; p--)
                        {
                            // The bounds 1..9 match row 6. From column 11, the first candidate is
                            // 10, which is skipped, so the first real try is column 9.
                            if (x + p >= 1 && x+p<=9)
                            {
                                if (CheckLevelAvailability(x + p, 6))
                                {
                                    x = x + p;
                                    y = 6;
                                    ChangeSelectSound();
                                    p = -100;
                                    movemade = true;
                                }
                            }
                        }
                    if (!movemade)
                        ErrorSound();
                    break;
                // From row 6 to row 7 (5 cells), the search starts two columns to the left with
                // bounds 1..5. Columns 1 and 2 can only reach row 7, column 1.
                case 6:
                    // Need to move carefully onto level 7
                    if (x <= 2)
                    {
                        if (CheckLevelAvailability(1, 7))
                        {
                            x = 1;
                            y = 7;
                            ChangeSelectSound();
                            movemade = true;
                        }
                    }
                    else
                        for (int o = -2; o > -9; o--)
                        {
                            // From column 9, offsets -2 and -3 give 7 and 6, both outside row 7,
                            // so the first real try is column 5.
                            if (x + o >= 1 && x+o<=5)
                            {
                                if (CheckLevelAvailability(x + o, 7))
                                {
                                    x = x + o;
                                    y = 7;
                                    ChangeSelectSound();
                                    o = -100;
                                    movemade = true;
                                }
                            }
                        }
                    if (!movemade)
                        ErrorSound();
                    break;
                // Row 7 is the bottom row, so Down can only fail here.
                case 7:
                    ErrorSound();
                    break;
            }
            // Re-places the cursor even after a failed move, keeping it on the cell named by the
            // unchanged x and y.
            MoveCursor();
        }

        /// <summary>
        /// Steps one column left in the same row without consulting CheckLevelAvailability; only
        /// column 1 is refused.
        /// </summary>
        private void Left()
        {
            if (x == 1)
            {
                ErrorSound();
            }
            else
            {
                ChangeSelectSound();
                
                // The new column stays inside the row, because it only decreases from a value of
                // at least 2.
                x = x - 1;
                
            }
            MoveCursor();

        }

        /// <summary>
        /// Steps one column right only when the cursor is not on the last cell of its row and the
        /// next cell's level is available. Otherwise x is left as is and the error sound plays.
        /// </summary>
        private void Right()
        {
            switch (y)
            {
                case 1:
                    // The last-column values per row (5, 9, 11, 15, 11, 9, 5) are the same widths
                    // CheckLevelAvailability knows. The availability check alone would also refuse
                    // a step past the end, since it returns false there, but the explicit test
                    // skips that lookup.
                    if (x == 5)
                        ErrorSound();
                    else if(CheckLevelAvailability(x+1,y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                case 2:
                    // For example, in row 2 at column 4, Right moves to column 5 only if level 10
                    // is available.
                    if (x == 9)
                        ErrorSound();
                    else if(CheckLevelAvailability(x+1,y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                // In row 3 at column 10, Right reaches column 11 only if level 25 is available. At
                // column 11 it is refused without any lookup.
                case 3:
                    if (x == 11)
                        ErrorSound();
                    else if(CheckLevelAvailability(x+1,y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                case 4:
                    // Row 4 is the only row that reaches column 15.
                    if (x == 15)
                        ErrorSound();
                    else if (CheckLevelAvailability(x + 1, y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                // Row 5 has row 3's width of 11 cells, so its edge is column 11 again.
                case 5:
                    if (x == 11)
                        ErrorSound();
                    else if (CheckLevelAvailability(x + 1, y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                case 6:
                    if (x == 9)
                        ErrorSound();
                    else if (CheckLevelAvailability(x + 1, y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
                // Row 7 ends at column 5, like row 1.
                case 7:
                    if (x == 5)
                        ErrorSound();
                    else if (CheckLevelAvailability(x + 1, y))
                    {
                        ChangeSelectSound();
                        x = x + 1;
                    }
                    else
                        ErrorSound();
                    break;
            }

            // Runs once after the switch for every row, whether or not x changed.
            MoveCursor();

        }

        #endregion

        /// <summary>
        /// Converts a row and column into a level number and returns that level's unlocked flag.
        /// The number is the column plus the cells in all earlier rows (0, 5, 14, 25, 40, 51 and 60
        /// for rows 1 to 7), so row 4, column 3 is 25 + 3 = 28. Any pair outside the grid,
        /// including zero or negative columns, returns false.
        /// </summary>
        private bool CheckLevelAvailability(int X, int Y)
        {
            // Every exception while reading AvailableLevel becomes false, so callers treat an
            // unreadable flag as a locked level.
            try
            {
                // Find all combinations
                if (Y == 1 && X == 1)
                {
                    // Row 1 starts the numbering, so each of its columns equals its level number.
                    return Game.Instance.dataGame.AvailableLevel[1];
                }
                if (Y == 1 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[2];
                }
                if (Y == 1 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[3];
                }
                if (Y == 1 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[4];
                }
                if (Y == 1 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[5];
                }

                // Row 2 begins after row 1's five cells, so its column 1 is level 6.
                if (Y == 2 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[6];
                }
                if (Y == 2 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[7];
                }
                if (Y == 2 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[8];
                }
                if (Y == 2 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[9];
                }
                if (Y == 2 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[10];
                }
                if (Y == 2 && X == 6)
                {
                    return Game.Instance.dataGame.AvailableLevel[11];
                }
                if (Y == 2 && X == 7)
                {
                    return Game.Instance.dataGame.AvailableLevel[12];
                }
                if (Y == 2 && X == 8)
                {
                    return Game.Instance.dataGame.AvailableLevel[13];
                }
                if (Y == 2 && X == 9)
                {
                    return Game.Instance.dataGame.AvailableLevel[14];
                }

                // Row 3 begins after 14 earlier cells: column 1 is level 15 and column 11 is level
                // 25.
                if (Y == 3 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[15];
                }
                if (Y == 3 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[16];
                }
                if (Y == 3 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[17];
                }
                if (Y == 3 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[18];
                }
                if (Y == 3 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[19];
                }
                if (Y == 3 && X == 6)
                {
                    return Game.Instance.dataGame.AvailableLevel[20];
                }
                if (Y == 3 && X == 7)
                {
                    return Game.Instance.dataGame.AvailableLevel[21];
                }
                if (Y == 3 && X == 8)
                {
                    return Game.Instance.dataGame.AvailableLevel[22];
                }
                if (Y == 3 && X == 9)
                {
                    return Game.Instance.dataGame.AvailableLevel[23];
                }
                if (Y == 3 && X == 10)
                {
                    return Game.Instance.dataGame.AvailableLevel[24];
                }
                if (Y == 3 && X == 11)
                {
                    return Game.Instance.dataGame.AvailableLevel[25];
                }

                // Row 4 begins after 25 earlier cells and spans 15 columns, levels 26 to 40.
                if (Y == 4 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[26];
                }
                if (Y == 4 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[27];
                }
                if (Y == 4 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[28];
                }
                if (Y == 4 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[29];
                }
                if (Y == 4 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[30];
                }
                if (Y == 4 && X == 6)
                {
                    return Game.Instance.dataGame.AvailableLevel[31];
                }
                if (Y == 4 && X == 7)
                {
                    return Game.Instance.dataGame.AvailableLevel[32];
                }
                if (Y == 4 && X == 8)
                {
                    return Game.Instance.dataGame.AvailableLevel[33];
                }
                if (Y == 4 && X == 9)
                {
                    return Game.Instance.dataGame.AvailableLevel[34];
                }
                if (Y == 4 && X == 10)
                {
                    return Game.Instance.dataGame.AvailableLevel[35];
                }
                if (Y == 4 && X == 11)
                {
                    return Game.Instance.dataGame.AvailableLevel[36];
                }
                if (Y == 4 && X == 12)
                {
                    return Game.Instance.dataGame.AvailableLevel[37];
                }
                if (Y == 4 && X == 13)
                {
                    return Game.Instance.dataGame.AvailableLevel[38];
                }
                if (Y == 4 && X == 14)
                {
                    return Game.Instance.dataGame.AvailableLevel[39];
                }
                if (Y == 4 && X == 15)
                {
                    return Game.Instance.dataGame.AvailableLevel[40];
                }

                // Row 5 begins after 40 earlier cells: levels 41 to 51.
                if (Y == 5 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[41];
                }
                if (Y == 5 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[42];
                }
                if (Y == 5 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[43];
                }
                if (Y == 5 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[44];
                }
                if (Y == 5 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[45];
                }
                if (Y == 5 && X == 6)
                {
                    return Game.Instance.dataGame.AvailableLevel[46];
                }
                if (Y == 5 && X == 7)
                {
                    return Game.Instance.dataGame.AvailableLevel[47];
                }
                if (Y == 5 && X == 8)
                {
                    return Game.Instance.dataGame.AvailableLevel[48];
                }
                if (Y == 5 && X == 9)
                {
                    return Game.Instance.dataGame.AvailableLevel[49];
                }
                if (Y == 5 && X == 10)
                {
                    return Game.Instance.dataGame.AvailableLevel[50];
                }
                if (Y == 5 && X == 11)
                {
                    return Game.Instance.dataGame.AvailableLevel[51];
                }

                // Row 6 begins after 51 earlier cells: levels 52 to 60.
                if (Y == 6 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[52];
                }
                if (Y == 6 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[53];
                }
                if (Y == 6 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[54];
                }
                if (Y == 6 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[55];
                }
                if (Y == 6 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[56];
                }
                if (Y == 6 && X == 6)
                {
                    return Game.Instance.dataGame.AvailableLevel[57];
                }
                if (Y == 6 && X == 7)
                {
                    return Game.Instance.dataGame.AvailableLevel[58];
                }
                if (Y == 6 && X == 8)
                {
                    return Game.Instance.dataGame.AvailableLevel[59];
                }
                if (Y == 6 && X == 9)
                {
                    return Game.Instance.dataGame.AvailableLevel[60];
                }

                // Row 7 begins after 60 earlier cells: levels 61 to 65.
                if (Y == 7 && X == 1)
                {
                    return Game.Instance.dataGame.AvailableLevel[61];
                }
                if (Y == 7 && X == 2)
                {
                    return Game.Instance.dataGame.AvailableLevel[62];
                }
                if (Y == 7 && X == 3)
                {
                    return Game.Instance.dataGame.AvailableLevel[63];
                }
                if (Y == 7 && X == 4)
                {
                    return Game.Instance.dataGame.AvailableLevel[64];
                }
                if (Y == 7 && X == 5)
                {
                    return Game.Instance.dataGame.AvailableLevel[65];
                }
                // Reached for any column beyond a row's width, any column below 1, or any row
                // outside 1 to 7. Down relies on this to reject candidates past the end of a row.
                return false;
            }
            catch
            {
                // Also false when reading the flag throws, for example when AvailableLevel has too
                // few entries for the computed index.
                return false;
            }



        }


        /// <summary>
        /// Moves the scene object named Cursor onto the sprite whose name is built from y and x.
        /// For example, row 3, column 10 gives 3.10, the same names the constructor dims. Both
        /// objects are looked up by name on every call.
        /// </summary>
        private void MoveCursor()
        {
            // If a lookup or the assignment throws, the exception is swallowed and the cursor
            // keeps its old position, even though x and y may already have changed.
            try
            {
                // Only Position is copied from the target sprite; the cursor's other properties
                // are left as they are.
                TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cursor").Position = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(y + "." + x).Position;
            }
            catch
            {

            }

        }

        # region Sound Functions
        /// <summary>
        /// Sound for a move that succeeded. Each movement handler plays it at most once per press.
        /// </summary>
        private void ChangeSelectSound()
        {
            Game.Instance.se.Select();
        }
        /// <summary>
        /// Sound for a refused move. For any one press a handler plays either this or
        /// ChangeSelectSound, never both.
        /// </summary>
        private void ErrorSound()
        {
            Game.Instance.se.Error();
        }
        # endregion
        #region Exit Code
        /// <summary>
        /// Starts the level under the cursor. It resets the score, sets puzzle mode and the
        /// level-start state, derives CurrentLevel from x and y, then asks the game to load a level
        /// named with a dash, such as 3-4, unlike the dotted sprite names. The body runs at most
        /// once per screen because of selectAllowed.
        /// </summary>
        private void Select()
        {

            if (selectAllowed)
            {
                // The latch is cleared before anything else, so any later Select or Back press
                // does nothing.
                selectAllowed = false;
                // Plays the selection sound for the chosen level.
                Game.Instance.se.LevelSelect();
                // All Properties values are written before LoadLevel is called below, so they are
                // already set when that call starts.
                Properties.Score = 0;
                Properties.Type = Properties.GameType.Puzzle;
                Properties.State = Properties.GameState.LevelStart;

                // DECIDE LEVEL

                switch (y)
                {
                    // Row and column map to CurrentLevel with the same numbering as
                    // CheckLevelAvailability. There is no default case, so an x outside a row's
                    // cases would leave CurrentLevel at its previous value.
                    case 1:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 1;
                                break;
                            case 2:
                                Properties.CurrentLevel = 2;
                                break;
                            case 3:
                                Properties.CurrentLevel = 3;
                                break;
                            case 4:
                                Properties.CurrentLevel = 4;
                                break;
                            case 5:
                                Properties.CurrentLevel = 5;
                                break;
                        }
                        break;
                    // Row 2 gives 5 plus the column, so column 9 is level 14.
                    case 2:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 6;
                                break;
                            case 2:
                                Properties.CurrentLevel = 7;
                                break;
                            case 3:
                                Properties.CurrentLevel = 8;
                                break;
                            case 4:
                                Properties.CurrentLevel = 9;
                                break;
                            case 5:
                                Properties.CurrentLevel = 10;
                                break;
                            case 6:
                                Properties.CurrentLevel = 11;
                                break;
                            case 7:
                                Properties.CurrentLevel = 12;
                                break;
                            case 8:
                                Properties.CurrentLevel = 13;
                                break;
                            case 9:
                                Properties.CurrentLevel = 14;
                                break;
                        }
                        break;
                    // Row 3 gives 14 plus the column, so column 10 is level 24.
                    case 3:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 15;
                                break;
                            case 2:
                                Properties.CurrentLevel = 16;
                                break;
                            case 3:
                                Properties.CurrentLevel = 17;
                                break;
                            case 4:
                                Properties.CurrentLevel = 18;
                                break;
                            case 5:
                                Properties.CurrentLevel = 19;
                                break;
                            case 6:
                                Properties.CurrentLevel = 20;
                                break;
                            case 7:
                                Properties.CurrentLevel = 21;
                                break;
                            case 8:
                                Properties.CurrentLevel = 22;
                                break;
                            case 9:
                                Properties.CurrentLevel = 23;
                                break;
                            case 10:
                                Properties.CurrentLevel = 24;
                                break;
                            case 11:
                                Properties.CurrentLevel = 25;
                                break;
                        }
                        break;
                    // Row 4 gives 25 plus the column, from 26 at column 1 to 40 at column 15.
                    case 4:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 26;
                                break;
                            case 2:
                                Properties.CurrentLevel = 27;
                                break;
                            case 3:
                                Properties.CurrentLevel = 28;
                                break;
                            case 4:
                                Properties.CurrentLevel = 29;
                                break;
                            case 5:
                                Properties.CurrentLevel = 30;
                                break;
                            case 6:
                                Properties.CurrentLevel = 31;
                                break;
                            case 7:
                                Properties.CurrentLevel = 32;
                                break;
                            case 8:
                                Properties.CurrentLevel = 33;
                                break;
                            case 9:
                                Properties.CurrentLevel = 34;
                                break;
                            case 10:
                                Properties.CurrentLevel = 35;
                                break;
                            case 11:
                                Properties.CurrentLevel = 36;
                                break;
                            case 12:
                                Properties.CurrentLevel = 37;
                                break;
                            case 13:
                                Properties.CurrentLevel = 38;
                                break;
                            case 14:
                                Properties.CurrentLevel = 39;
                                break;
                            case 15:
                                Properties.CurrentLevel = 40;
                                break;
                        }
                        break;
                    // Row 5 gives 40 plus the column, from 41 to 51.
                    case 5:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 41;
                                break;
                            case 2:
                                Properties.CurrentLevel = 42;
                                break;
                            case 3:
                                Properties.CurrentLevel = 43;
                                break;
                            case 4:
                                Properties.CurrentLevel = 44;
                                break;
                            case 5:
                                Properties.CurrentLevel = 45;
                                break;
                            case 6:
                                Properties.CurrentLevel = 46;
                                break;
                            case 7:
                                Properties.CurrentLevel = 47;
                                break;
                            case 8:
                                Properties.CurrentLevel = 48;
                                break;
                            case 9:
                                Properties.CurrentLevel = 49;
                                break;
                            case 10:
                                Properties.CurrentLevel = 50;
                                break;
                            case 11:
                                Properties.CurrentLevel = 51;
                                break;

                        }
                        break;
                    // Row 6 gives 51 plus the column, from 52 to 60.
                    case 6:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 52;
                                break;
                            case 2:
                                Properties.CurrentLevel = 53;
                                break;
                            case 3:
                                Properties.CurrentLevel = 54;
                                break;
                            case 4:
                                Properties.CurrentLevel = 55;
                                break;
                            case 5:
                                Properties.CurrentLevel = 56;
                                break;
                            case 6:
                                Properties.CurrentLevel = 57;
                                break;
                            case 7:
                                Properties.CurrentLevel = 58;
                                break;
                            case 8:
                                Properties.CurrentLevel = 59;
                                break;
                            case 9:
                                Properties.CurrentLevel = 60;
                                break;
                        }
                        break;
                    // Row 7 gives 60 plus the column, from 61 to 65.
                    case 7:
                        switch (x)
                        {
                            case 1:
                                Properties.CurrentLevel = 61;
                                break;
                            case 2:
                                Properties.CurrentLevel = 62;
                                break;
                            case 3:
                                Properties.CurrentLevel = 63;
                                break;
                            case 4:
                                Properties.CurrentLevel = 64;
                                break;
                            case 5:
                                Properties.CurrentLevel = 65;
                                break;
                        }
                        break;
                }

                // Then send to correct level
                Game.Instance.LoadLevel(true, y + "-" + x);
            }

        }


        /// <summary>
        /// Leaves for the main scene. It clears the shared latch, calls LoadNewScene with
        /// LevelSelect and Main, and marks this view for deletion. Like Select, it acts only on the
        /// first press of either command.
        /// </summary>
        private void Back()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                Game.Instance.LoadNewScene("LevelSelect", "Main");
                // Set only on this exit path and only after the scene change is requested; Select
                // does not set MarkForDelete.
                MarkForDelete = true;
            }
        }
        #endregion
    }
}
