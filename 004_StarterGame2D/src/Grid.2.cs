/*
 * Sets up the cannon's queue of five bubbles at the start of play. InitialUseBubbles first scans
 * the playable rows of GridProperties and records an integer code from 1 to 12 for each bubble
 * color it finds, once per color. It then always appends code 15 for the bomb. Next it draws five
 * codes at random from that list. For each code it clones the matching template scene object found
 * by name, registers the clone, writes the color into one of the cannon's queue properties
 * (ShootBubble, XBubble, YBubble, BBubble, NextBubble) and places the sprite at a fixed position.
 * GridProperties must already be filled, and the templates and the Cannon object must already be
 * in TorqueObjectDatabase, because the method looks all of them up directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.RenderManager;
using GarageGames.Torque.Util;

namespace StarterGame2D
{
    public static partial class Grid
    {
        // Fills the initial grid out with bubbles.
        public static void InitialUseBubbles() 
        {
            // colorList holds integer codes, not BubbleColor values: 1 for red through 12 for
            // rainbow in the order of the switch below, plus 15 for the bomb. The Contains checks
            // keep each code at most once. So every color present on the board has the same chance
            // of being drawn later, whether the board has one bubble of it or a hundred.
            List<int> colorList = new List<int>();		// Holds colors that still have bubbles on the board.

            // i walks rows and j walks columns. GridProperties is indexed [column, row], so each
            // cell is read as GridProperties[j, i] and not [i, j].
            int i, j;		// Index variables.

            // Acquire color list for the board.
            for (i = 2; i < 29; ++i)		// First row is a ceiling row and rows are numbered from 1 to 28.										
            {
                // Row parity decides the last column scanned. i = 2 scans 30 cells and i = 3 scans
                // 29. Rows 2 to 28 give 14 even rows and 13 odd rows, so 14 × 30 + 13 × 29 = 797
                // cells are checked in all.
                if (i % 2 == 0)			// Even rows range from x = 1 to x = 30.  Odd rows go from x = 1 to x = 29.
                {
                    for (j = 1; j < 31; ++j)	// Even rows range from 1 to 30.
                    {
                        // Empty cells are skipped here. A non-empty cell whose color has no case
                        // below, such as Bomb, falls through the switch and adds nothing to
                        // colorList.
                        if (GridProperties[j, i].Color != Properties.BubbleColor.None)		// If there is a bubble in the current position...
                        {
                            switch (GridProperties[j, i].Color)			// ...evaluate the color of the bubble,...
                            {
                                // These codes are the link between the scan and the five template
                                // switches further down, which use the same numbers to pick the
                                // template and the BubbleColor. Changing a code here without
                                // changing it in every switch below would show one color and
                                // record another.
                                case Properties.BubbleColor.Red:		// ...cases for each color,...
                                    if (!colorList.Contains(1))		// ...then if the current color is not already ...
                                        colorList.Add(1);			// ...in the colorList, add it.					
                                    break;
                                case Properties.BubbleColor.Blue:
                                    if (!colorList.Contains(2))
                                        colorList.Add(2);
                                    break;
                                case Properties.BubbleColor.Green:
                                    if (!colorList.Contains(3))
                                        colorList.Add(3);
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    if (!colorList.Contains(4))
                                        colorList.Add(4);
                                    break;
                                case Properties.BubbleColor.Purple:
                                    if (!colorList.Contains(5))
                                        colorList.Add(5);
                                    break;
                                case Properties.BubbleColor.Orange:
                                    if (!colorList.Contains(6))
                                        colorList.Add(6);
                                    break;
                                case Properties.BubbleColor.Teal:
                                    if (!colorList.Contains(7))
                                        colorList.Add(7);
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    if (!colorList.Contains(8))
                                        colorList.Add(8);
                                    break;
                                case Properties.BubbleColor.Black:
                                    if (!colorList.Contains(9))
                                        colorList.Add(9);
                                    break;
                                case Properties.BubbleColor.White:
                                    if (!colorList.Contains(10))
                                        colorList.Add(10);
                                    break;
                                case Properties.BubbleColor.Clear:
                                    if (!colorList.Contains(11))
                                        colorList.Add(11);
                                    break;
                                case Properties.BubbleColor.Rainbow:
                                    if (!colorList.Contains(12))
                                        colorList.Add(12);
                                    break;
                            }
                        }
                    }
                }
                else					// Odd rows go straight across from x = 1 to x = 29.
                {
                    // Same color-to-code mapping as the even-row branch; only the column limit
                    // differs. Any change to the codes has to be made in both switches as well as
                    // in the five selection switches below.
                    for (j = 1; j < 30; ++j)
                    {
                        if (GridProperties[j, i].Color != Properties.BubbleColor.None)
                        {
                            switch (GridProperties[j, i].Color)
                            {
                                case Properties.BubbleColor.Red:
                                    if (!colorList.Contains(1))
                                        colorList.Add(1);			
                                    break;
                                case Properties.BubbleColor.Blue:
                                    if (!colorList.Contains(2))
                                        colorList.Add(2);
                                    break;
                                case Properties.BubbleColor.Green:
                                    if (!colorList.Contains(3))
                                        colorList.Add(3);
                                    break;
                                case Properties.BubbleColor.Yellow:
                                    if (!colorList.Contains(4))
                                        colorList.Add(4);
                                    break;
                                case Properties.BubbleColor.Purple:
                                    if (!colorList.Contains(5))
                                        colorList.Add(5);
                                    break;
                                case Properties.BubbleColor.Orange:
                                    if (!colorList.Contains(6))
                                        colorList.Add(6);
                                    break;
                                case Properties.BubbleColor.Teal:
                                    if (!colorList.Contains(7))
                                        colorList.Add(7);
                                    break;
                                case Properties.BubbleColor.Fuschia:
                                    if (!colorList.Contains(8))
                                        colorList.Add(8);
                                    break;
                                case Properties.BubbleColor.Black:
                                    if (!colorList.Contains(9))
                                        colorList.Add(9);
                                    break;
                                case Properties.BubbleColor.White:
                                    if (!colorList.Contains(10))
                                        colorList.Add(10);
                                    break;
                                case Properties.BubbleColor.Clear:
                                    if (!colorList.Contains(11))
                                        colorList.Add(11);
                                    break;
                                case Properties.BubbleColor.Rainbow:
                                    if (!colorList.Contains(12))
                                        colorList.Add(12);
                                    break;
                            }
                        }
                    }
                }
            }

            // Added unconditionally after the scan, so colorList is never empty and r.Next below
            // always has at least one choice. With n colors on the board, each draw yields the
            // bomb with probability 1/(n + 1). For example, with three colors the list has length
            // 4, giving a 25% bomb chance per slot. An empty board leaves only 15, so every slot
            // becomes a bomb.
            colorList.Add(15);			// For the bomb!

            // The colorList should be finished.

            // Generate the first bubble.

            Random r = new Random();
            // Random.Next(0, Count) excludes its upper bound, so the index runs from 0 to Count -
            // 1 and each code in the list is equally likely. The five draws are independent, so
            // the queue can hold repeated colors.
            int k = colorList[r.Next(0, colorList.Count)];

            // Stores the Cannon object's GameControl component in the class's static cannon field.
            // All five switches below write queued colors into this component, so the lookup has
            // to come before them.
            cannon = ((T2DSceneObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("Cannon")).Components.FindComponent<GameControl>();

            T2DSceneObject firstBubble;
            // Each case pairs a template name with the matching BubbleColor, so the sprite that is
            // shown and the color the cannon records stay in step. Any code outside the listed
            // cases falls back to the red template and BubbleColor.Red.
            switch (k)
            {
                case 1:
                    // The named template is cloned rather than used directly. The template itself
                    // stays as it is in the database, and each call of this method produces new
                    // objects.
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Red;
                    break;
                case 2:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Blue;
                    break;
                case 3:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Green;
                    break;
                case 4:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Yellow;
                    break;
                case 5:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Purple;
                    break;
                case 6:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Orange;
                    break;
                case 7:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Teal;
                    break;
                case 8:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Fuschia;
                    break;
                case 9:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Black;
                    break;
                case 10:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.White;
                    break;
                case 11:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Clear;
                    break;
                case 12:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Rainbow;
                    break;
                case 15:
                    // The bomb has its own template and BubbleColor.Bomb. It is the only code that
                    // can be drawn when the board holds no colored bubbles.
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BombSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Bomb;
                    break;
                default:
                    firstBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.ShootBubble = Properties.BubbleColor.Red;
                    break;
            }
            // The clone is registered with the object database and then given a name. Once named
            // ShootBubble it carries that name the same way the templates carry names such as
            // RedSuper, which FindObject uses above.
            TorqueObjectDatabase.Instance.Register(firstBubble);
            firstBubble.Name = "ShootBubble";
            firstBubble.Visible = true;
            // Colored bubbles are cast to T2DAnimatedSprite and frozen. This relies on every
            // colored template being a T2DAnimatedSprite. Code 15 skips the block, so the bomb
            // clone keeps whatever animation state it was cloned with.
            if (k != 15)
            {
                T2DAnimatedSprite firstBubbleSprite = firstBubble as T2DAnimatedSprite;
                // PauseAnimation stops playback, and SetAnimationFrame(0) then fixes the shown
                // frame. The result is that the queued bubble displays a still first frame instead
                // of animating.
                firstBubbleSprite.PauseAnimation();
                firstBubbleSprite.SetAnimationFrame(0);
            }
            // The bubble to be shot sits at the origin. It is the only one of the five given an
            // explicit Layer, 16; the other four keep the layer of the template they were cloned
            // from.
            firstBubble.Position = new Vector2(0, 0);
            firstBubble.Layer = 16;


            // Generate the second bubble.

            k = colorList[r.Next(0, colorList.Count)];

            // The second draw reuses colorList and r with the same code-to-template mapping. Its
            // color goes to cannon.XBubble, and the clone is named XBubble.
            T2DSceneObject secondBubble;
            switch (k)
            {
                case 1:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Red;
                    break;
                case 2:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Blue;
                    break;
                case 3:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Green;
                    break;
                case 4:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Yellow;
                    break;
                case 5:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Purple;
                    break;
                case 6:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Orange;
                    break;
                case 7:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Teal;
                    break;
                case 8:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Fuschia;
                    break;
                case 9:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Black;
                    break;
                case 10:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.White;
                    break;
                case 11:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Clear;
                    break;
                case 12:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Rainbow;
                    break;
                case 15:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BombSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Bomb;
                    break;
                default:
                    secondBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.XBubble = Properties.BubbleColor.Red;
                    break;
            }
            // Nothing in this method unregisters or removes objects, so each call adds five more
            // registered clones to the database.
            TorqueObjectDatabase.Instance.Register(secondBubble);
            secondBubble.Name = "XBubble";
            secondBubble.Visible = true;
            // Same rule as for the first bubble: only colored clones are paused on frame 0, and a
            // bomb drawn for this slot is left as cloned.
            if (k != 15)
            {
                T2DAnimatedSprite secondBubbleSprite = secondBubble as T2DAnimatedSprite;
                secondBubbleSprite.PauseAnimation();
                secondBubbleSprite.SetAnimationFrame(0);
            }
            // The four waiting slots form a fixed arrangement. XBubble at (742, -208) and BBubble
            // at (898, -208) sit 78 units either side of x = 820 at the same height. YBubble at
            // (820, -286) is 78 above that height, and NextBubble at (820, -120) is 88 below it.
            secondBubble.Position = new Vector2(742, -208);
            
            // Generate the bubble after the first.

            k = colorList[r.Next(0, colorList.Count)];

            // The third draw fills cannon.YBubble. The local yBubble matches the object name
            // YBubble given to the clone below.
            T2DSceneObject yBubble;
            switch (k)
            {
                case 1:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Red;
                    break;
                case 2:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Blue;
                    break;
                case 3:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Green;
                    break;
                case 4:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Yellow;
                    break;
                case 5:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Purple;
                    break;
                case 6:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Orange;
                    break;
                case 7:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Teal;
                    break;
                case 8:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Fuschia;
                    break;
                case 9:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Black;
                    break;
                case 10:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.White;
                    break;
                case 11:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Clear;
                    break;
                case 12:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Rainbow;
                    break;
                case 15:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BombSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Bomb;
                    break;
                default:
                    yBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.YBubble = Properties.BubbleColor.Red;
                    break;
            }
            TorqueObjectDatabase.Instance.Register(yBubble);
            yBubble.Name = "YBubble";
            yBubble.Visible = true;
            // k now holds the third draw. The pause decision always checks the code of the bubble
            // just created, not the earlier ones.
            if (k != 15)
            {
                T2DAnimatedSprite yBubbleSprite = yBubble as T2DAnimatedSprite;
                yBubbleSprite.PauseAnimation();
                yBubbleSprite.SetAnimationFrame(0);
            }
            // YBubble is the one waiting slot placed above the row shared by XBubble and BBubble.
            yBubble.Position = new Vector2(820, -286);
            
            // Generate the bubble after the one after the first.

            k = colorList[r.Next(0, colorList.Count)];

            // The local is called zBubble, but it fills cannon.BBubble and is registered under the
            // name BBubble. Anything looking this object up by name has to use BBubble.
            T2DSceneObject zBubble;
            switch (k)
            {
                case 1:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Red;
                    break;
                case 2:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Blue;
                    break;
                case 3:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Green;
                    break;
                case 4:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Yellow;
                    break;
                case 5:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Purple;
                    break;
                case 6:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Orange;
                    break;
                case 7:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Teal;
                    break;
                case 8:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Fuschia;
                    break;
                case 9:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Black;
                    break;
                case 10:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.White;
                    break;
                case 11:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Clear;
                    break;
                case 12:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Rainbow;
                    break;
                case 15:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BombSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Bomb;
                    break;
                default:
                    zBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.BBubble = Properties.BubbleColor.Red;
                    break;
            }
            TorqueObjectDatabase.Instance.Register(zBubble);
            // The object carries this name in the database; the local variable name plays no part
            // once the method returns.
            zBubble.Name = "BBubble";
            zBubble.Visible = true;
            if (k != 15)
            {
                T2DAnimatedSprite zBubbleSprite = zBubble as T2DAnimatedSprite;
                zBubbleSprite.PauseAnimation();
                zBubbleSprite.SetAnimationFrame(0);
            }
            // BBubble mirrors XBubble across x = 820: 742 + 78 = 820 and 820 + 78 = 898, both at
            // height -208.
            zBubble.Position = new Vector2(898, -208);

            // Generate the bubble after the one after the one after the first.

            k = colorList[r.Next(0, colorList.Count)];

            // The fifth and last draw fills cannon.NextBubble. After it, all five queue properties
            // on the cannon hold a color, and each has a visible, registered sprite.
            T2DSceneObject nextBubble;
            switch (k)
            {
                case 1:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Red;
                    break;
                case 2:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlueSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Blue;
                    break;
                case 3:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("GreenSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Green;
                    break;
                case 4:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("YellowSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Yellow;
                    break;
                case 5:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("PurpleSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Purple;
                    break;
                case 6:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("OrangeSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Orange;
                    break;
                case 7:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("TealSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Teal;
                    break;
                case 8:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("FuschiaSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Fuschia;
                    break;
                case 9:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BlackSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Black;
                    break;
                case 10:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("WhiteSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.White;
                    break;
                case 11:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("ClearSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Clear;
                    break;
                case 12:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RainbowSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Rainbow;
                    break;
                case 15:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("BombSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Bomb;
                    break;
                default:
                    nextBubble = ((TorqueObject)TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("RedSuper")).Clone() as T2DSceneObject;
                    cannon.NextBubble = Properties.BubbleColor.Red;
                    break;
            }
            // Registration, naming, visibility, pausing and placement run in the same order for
            // all five clones. Only the name, the cannon property and the position differ from
            // slot to slot.
            TorqueObjectDatabase.Instance.Register(nextBubble);
            nextBubble.Name = "NextBubble";
            nextBubble.Visible = true;
            if (k != 15)
            {
                T2DAnimatedSprite nextBubbleSprite = nextBubble as T2DAnimatedSprite;
                nextBubbleSprite.PauseAnimation();
                nextBubbleSprite.SetAnimationFrame(0);
            }
            // NextBubble sits directly below YBubble on the line x = 820, at the bottom of the
            // arrangement of waiting bubbles.
            nextBubble.Position = new Vector2(820, -120);
        }
    }
}
