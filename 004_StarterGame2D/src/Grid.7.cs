#region Class Description

/// <summary>
/// Class Containing the code behind the main Bubble Buster 360 Game
/// </summary>

#endregion

//Standard Libraries - Written for Torque 2D game Engine
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using GarageGames.Torque.T2D;
using StarterGame2D;
using BubbleGridLibrary;


namespace StarterGame2D
{
    public static partial class Grid
    {
    #region Movement

        /// <summary>
        /// Asks MoveBubbleIn to move each occupied cell in a fixed list toward the middle cell at
        /// column 15, row 15. Unless the game type is Puzzle, it then refills the outer border from
        /// a loaded pattern. The 778 cells of the shared GridProperties array are read innermost
        /// ring first, and each occupied one is passed with a direction aimed at the middle. After
        /// the last of those calls, the endless branch advances the shared currentTrueLevel, uses
        /// CurrentLevel to choose a pattern asset, and writes its colours into up to 110 border
        /// cells through CreateEndlessBubble. Forced garbage collections open and close the pass.
        /// </summary>
        private static void MoveBubblesIn()
        {
            // GC.Collect forces a blocking collection of every generation before any cell is read.
            // It changes no grid state, so which cells move, and in what order, does not depend on
            // it. Its cost grows with the number of live objects at that moment. A second forced
            // collection runs at the very end on both the puzzle and the endless path. Each call
            // of this method therefore pays for two full collections, whatever the game type is.
            GC.Collect();

            // This first ring holds the 18 cells around a 19-cell core centred on (15,15). The
            // core is three cells wide on rows 13 and 17, four on rows 14 and 16, and five on row
            // 15. No core cell appears anywhere in the list, so the core is never handed to
            // MoveBubbleIn from here. The 778 checks plus these 19 cells add up to 797. That
            // matches rows 2 to 28 with 30 columns on even rows and 29 on odd rows, the shape
            // every address in this method stays within.
            if (GridProperties[16, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 12), DirectionToMove.DownLeft); }
            if (GridProperties[17, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 12), DirectionToMove.DownLeft); }
            // (17,12) takes DownLeft, but (17,13) one row lower takes Left. Down the right side,
            // each ring uses the diagonal only near its top corner and the straight direction for
            // the rest. That split is written per cell rather than computed, and it shifts from
            // ring to ring. For example, Left starts on row 8 in the eighth ring but on row 7 in
            // the eleventh. A cell added or moved in this list therefore needs its direction
            // copied from its neighbours in the same ring.
            if (GridProperties[17, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 13), DirectionToMove.Left); }
            if (GridProperties[18, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 14), DirectionToMove.Left); }
            if (GridProperties[18, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 15), DirectionToMove.Left); }
            // (18,14), (18,15) and (18,16) form the right tip of this ring, one column further out
            // than (17,13) and (17,17). Each ring's right edge steps one column outward every two
            // rows on the way toward row 15, so the three middle rows share the outermost column.
            // All three take Left, the plain horizontal direction back toward column 15. The left
            // side mirrors this with (13,14), (12,15) and (13,16), where row 15 again sits
            // furthest out.
            if (GridProperties[18, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 16), DirectionToMove.Left); }
            if (GridProperties[17, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 17), DirectionToMove.Left); }
            // (17,18) and (16,18) take UpLeft, and the next two cells on row 18 take UpRight, so
            // the bottom row splits between columns 16 and 15 just as the top row did. Together
            // with the sides, this completes the pattern the whole list follows. Upper rows get a
            // Down direction and lower rows an Up direction. Cells right of the middle go Left and
            // cells left of it go Right. Each named direction is aimed back toward (15,15).
            if (GridProperties[17, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 18), DirectionToMove.UpLeft); }
            if (GridProperties[16, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 18), DirectionToMove.UpLeft); }
            // (15,18) sits on an even row and takes UpRight. On odd bottom rows, column 15 joins
            // the UpLeft group instead, so the split point on the bottom rows depends on row
            // parity. The calls carry no rule of their own: MoveBubbleIn gets exactly the
            // direction written beside each cell. A regenerated or reordered list must therefore
            // reproduce that per-row choice to keep the same moves, including on the clipped arcs
            // further down.
            if (GridProperties[15, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 18), DirectionToMove.UpRight); }
            if (GridProperties[14, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 18), DirectionToMove.UpRight); }
            // (13,17) begins the left side, which is walked from the bottom up, and every
            // left-side cell of this ring, rows 13 to 17, takes Right. (12,15) is the ring's left
            // tip, mirroring the right tip at (18,15). Each complete ring is walked in the same
            // order: right along the top row from column 16, down the right side, leftward along
            // the bottom row, then up the left side back to the top row.
            if (GridProperties[13, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 17), DirectionToMove.Right); }
            if (GridProperties[13, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 16), DirectionToMove.Right); }
            if (GridProperties[12, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 15), DirectionToMove.Right); }
            if (GridProperties[13, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 14), DirectionToMove.Right); }
            if (GridProperties[13, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 13), DirectionToMove.Right); }
            // (14,12) and (15,12), the left half of the top row, close the ring with DownRight.
            // Each complete ring opens at column 16 of its top row and closes at column 15 of that
            // same row. Its DownLeft group therefore always comes first and its DownRight group
            // last. The next ring's top row is one row higher, so (16,11) follows immediately and
            // opens the second ring.
            if (GridProperties[14, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 12), DirectionToMove.DownRight); }
            if (GridProperties[15, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 12), DirectionToMove.DownRight); }
            // The second ring, 24 cells, begins at (16,11). Each check reads the cell's colour at
            // the moment its own statement runs, not from a snapshot taken earlier. Whatever an
            // earlier MoveBubbleIn call in this pass has left in a cell is what that cell's check
            // sees. Running the rings inside-out means every cell of an inner ring has been
            // examined before any cell of the ring around it.
            if (GridProperties[16, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 11), DirectionToMove.DownLeft); }
            if (GridProperties[17, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 11), DirectionToMove.DownLeft); }
            if (GridProperties[18, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 12), DirectionToMove.Left); }
            if (GridProperties[18, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 13), DirectionToMove.Left); }
            if (GridProperties[19, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 14), DirectionToMove.Left); }
            if (GridProperties[19, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 15), DirectionToMove.Left); }
            if (GridProperties[19, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 16), DirectionToMove.Left); }
            if (GridProperties[18, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 17), DirectionToMove.Left); }
            if (GridProperties[18, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 18), DirectionToMove.Left); }
            if (GridProperties[17, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 19), DirectionToMove.UpLeft); }
            if (GridProperties[16, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 19), DirectionToMove.UpLeft); }
            // (15,19) is the first bottom-row cell in column 15 to take UpLeft. Row 19 is odd, and
            // on odd bottom rows the UpLeft group runs from column 15 rightward while the UpRight
            // group starts at column 14. Compare (15,18) in the first ring, on an even row, which
            // takes UpRight. The calls just below, (14,19) and (13,19), are this row's UpRight
            // cells, so row 19 splits three UpLeft against two UpRight.
            if (GridProperties[15, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 19), DirectionToMove.UpLeft); }
            if (GridProperties[14, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 19), DirectionToMove.UpRight); }
            if (GridProperties[13, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 19), DirectionToMove.UpRight); }
            if (GridProperties[13, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 18), DirectionToMove.Right); }
            if (GridProperties[12, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 17), DirectionToMove.Right); }
            if (GridProperties[12, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 16), DirectionToMove.Right); }
            if (GridProperties[11, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 15), DirectionToMove.Right); }
            if (GridProperties[12, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 14), DirectionToMove.Right); }
            if (GridProperties[12, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 13), DirectionToMove.Right); }
            if (GridProperties[13, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 12), DirectionToMove.Right); }
            // (13,11) starts the top-left DownRight group on odd row 11, and the group reaches
            // column 15 just as it did on even row 12. Unlike the bottom rows, top rows keep
            // column 15 on the DownRight side whatever their parity. Odd top rows therefore carry
            // one more DownRight cell than DownLeft cells. Here that is columns 13 to 15 against
            // 16 to 17, and the same holds on rows 9, 7, 5 and 3.
            if (GridProperties[13, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 11), DirectionToMove.DownRight); }
            if (GridProperties[14, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 11), DirectionToMove.DownRight); }
            if (GridProperties[15, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 11), DirectionToMove.DownRight); }
            // The third ring, 30 cells, begins at (16,10). Its top row has six cells, columns 13
            // to 18. The top row of ring n spans n + 3 cells: the first ring's top row had four
            // and the second's five. The eleventh ring's top row, on row 2, has fourteen, columns
            // 9 to 22. The bottom rows grow the same way, one cell per ring.
            if (GridProperties[16, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 10), DirectionToMove.DownLeft); }
            if (GridProperties[17, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 10), DirectionToMove.DownLeft); }
            if (GridProperties[18, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 10), DirectionToMove.DownLeft); }
            if (GridProperties[18, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 11), DirectionToMove.Left); }
            if (GridProperties[19, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 12), DirectionToMove.Left); }
            if (GridProperties[19, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 13), DirectionToMove.Left); }
            if (GridProperties[20, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 14), DirectionToMove.Left); }
            if (GridProperties[20, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 15), DirectionToMove.Left); }
            if (GridProperties[20, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 16), DirectionToMove.Left); }
            if (GridProperties[19, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 17), DirectionToMove.Left); }
            if (GridProperties[19, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 18), DirectionToMove.Left); }
            if (GridProperties[18, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 19), DirectionToMove.Left); }
            // (18,19) still takes Left, and (18,20), on the bottom row, starts the UpLeft group.
            // This third ring has no diagonal cells between its bottom-right corner and its side.
            // That mirrors its top-right, where (18,10) was followed directly by Left at (18,11).
            // Larger rings gain such diagonal cells at both corners in the same slowly growing
            // count. The eleventh ring has four UpLeft cells, (24,24) to (22,27), above its bottom
            // row.
            if (GridProperties[18, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 20), DirectionToMove.UpLeft); }
            if (GridProperties[17, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 20), DirectionToMove.UpLeft); }
            if (GridProperties[16, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 20), DirectionToMove.UpLeft); }
            if (GridProperties[15, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 20), DirectionToMove.UpRight); }
            if (GridProperties[14, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 20), DirectionToMove.UpRight); }
            if (GridProperties[13, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 20), DirectionToMove.UpRight); }
            if (GridProperties[12, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 19), DirectionToMove.Right); }
            if (GridProperties[12, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 18), DirectionToMove.Right); }
            if (GridProperties[11, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 17), DirectionToMove.Right); }
            if (GridProperties[11, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 16), DirectionToMove.Right); }
            if (GridProperties[10, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 15), DirectionToMove.Right); }
            if (GridProperties[11, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 14), DirectionToMove.Right); }
            if (GridProperties[11, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 13), DirectionToMove.Right); }
            if (GridProperties[12, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 12), DirectionToMove.Right); }
            if (GridProperties[12, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 11), DirectionToMove.Right); }
            if (GridProperties[13, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 10), DirectionToMove.DownRight); }
            if (GridProperties[14, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 10), DirectionToMove.DownRight); }
            if (GridProperties[15, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 10), DirectionToMove.DownRight); }
            // The fourth ring, 36 cells, begins at (16,9). The right tip on row 15 moves out one
            // column per ring: 18, 19, 20 and now 21 at (21,15). Ring n's right tip is therefore
            // column 17 + n, reaching (28,15) in the eleventh ring. The twelfth ring stops at
            // (29,15), the last cell of odd row 15 in this method's addressing. No cell (30,15)
            // appears anywhere in the list or in the refill switch.
            if (GridProperties[16, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 9), DirectionToMove.DownLeft); }
            if (GridProperties[17, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 9), DirectionToMove.DownLeft); }
            if (GridProperties[18, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 9), DirectionToMove.DownLeft); }
            if (GridProperties[19, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 10), DirectionToMove.Left); }
            if (GridProperties[19, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 11), DirectionToMove.Left); }
            if (GridProperties[20, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 12), DirectionToMove.Left); }
            if (GridProperties[20, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 13), DirectionToMove.Left); }
            if (GridProperties[21, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 14), DirectionToMove.Left); }
            if (GridProperties[21, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 15), DirectionToMove.Left); }
            if (GridProperties[21, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 16), DirectionToMove.Left); }
            if (GridProperties[20, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 17), DirectionToMove.Left); }
            if (GridProperties[20, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 18), DirectionToMove.Left); }
            if (GridProperties[19, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 19), DirectionToMove.Left); }
            if (GridProperties[19, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 20), DirectionToMove.Left); }
            if (GridProperties[18, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 21), DirectionToMove.UpLeft); }
            if (GridProperties[17, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 21), DirectionToMove.UpLeft); }
            if (GridProperties[16, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 21), DirectionToMove.UpLeft); }
            if (GridProperties[15, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 21), DirectionToMove.UpLeft); }
            if (GridProperties[14, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 21), DirectionToMove.UpRight); }
            if (GridProperties[13, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 21), DirectionToMove.UpRight); }
            if (GridProperties[12, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 21), DirectionToMove.UpRight); }
            if (GridProperties[12, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 20), DirectionToMove.Right); }
            if (GridProperties[11, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 19), DirectionToMove.Right); }
            if (GridProperties[11, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 18), DirectionToMove.Right); }
            if (GridProperties[10, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 17), DirectionToMove.Right); }
            if (GridProperties[10, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 16), DirectionToMove.Right); }
            if (GridProperties[9, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 15), DirectionToMove.Right); }
            if (GridProperties[10, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 14), DirectionToMove.Right); }
            if (GridProperties[10, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 13), DirectionToMove.Right); }
            if (GridProperties[11, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 12), DirectionToMove.Right); }
            if (GridProperties[11, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 11), DirectionToMove.Right); }
            if (GridProperties[12, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 10), DirectionToMove.Right); }
            if (GridProperties[12, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 9), DirectionToMove.DownRight); }
            if (GridProperties[13, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 9), DirectionToMove.DownRight); }
            if (GridProperties[14, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 9), DirectionToMove.DownRight); }
            if (GridProperties[15, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 9), DirectionToMove.DownRight); }
            // The fifth ring, 42 cells, begins at (16,8). Complete ring n starts at (16, 13 - n)
            // and holds 12 + 6n cells. So the first ring starts on row 12 with 18 cells, this one
            // on row 8 with 42, and the eleventh on row 2 with 78. When editing a block of calls,
            // checking it against these numbers is a quick way to confirm the count is still
            // right.
            if (GridProperties[16, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 8), DirectionToMove.DownLeft); }
            if (GridProperties[17, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 8), DirectionToMove.DownLeft); }
            if (GridProperties[18, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 8), DirectionToMove.DownLeft); }
            if (GridProperties[19, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 8), DirectionToMove.DownLeft); }
            if (GridProperties[19, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 9), DirectionToMove.DownLeft); }
            if (GridProperties[20, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 10), DirectionToMove.Left); }
            if (GridProperties[20, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 11), DirectionToMove.Left); }
            if (GridProperties[21, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 12), DirectionToMove.Left); }
            if (GridProperties[21, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 13), DirectionToMove.Left); }
            if (GridProperties[22, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 14), DirectionToMove.Left); }
            if (GridProperties[22, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 15), DirectionToMove.Left); }
            if (GridProperties[22, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 16), DirectionToMove.Left); }
            if (GridProperties[21, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 17), DirectionToMove.Left); }
            if (GridProperties[21, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 18), DirectionToMove.Left); }
            if (GridProperties[20, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 19), DirectionToMove.Left); }
            if (GridProperties[20, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 20), DirectionToMove.Left); }
            if (GridProperties[19, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 21), DirectionToMove.UpLeft); }
            if (GridProperties[19, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 22), DirectionToMove.UpLeft); }
            if (GridProperties[18, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 22), DirectionToMove.UpLeft); }
            if (GridProperties[17, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 22), DirectionToMove.UpLeft); }
            if (GridProperties[16, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 22), DirectionToMove.UpLeft); }
            if (GridProperties[15, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 22), DirectionToMove.UpRight); }
            if (GridProperties[14, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 22), DirectionToMove.UpRight); }
            if (GridProperties[13, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 22), DirectionToMove.UpRight); }
            if (GridProperties[12, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 22), DirectionToMove.UpRight); }
            if (GridProperties[11, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 21), DirectionToMove.UpRight); }
            if (GridProperties[11, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 20), DirectionToMove.Right); }
            if (GridProperties[10, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 19), DirectionToMove.Right); }
            if (GridProperties[10, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 18), DirectionToMove.Right); }
            if (GridProperties[9, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 17), DirectionToMove.Right); }
            if (GridProperties[9, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 16), DirectionToMove.Right); }
            if (GridProperties[8, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 15), DirectionToMove.Right); }
            if (GridProperties[9, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 14), DirectionToMove.Right); }
            if (GridProperties[9, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 13), DirectionToMove.Right); }
            if (GridProperties[10, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 12), DirectionToMove.Right); }
            if (GridProperties[10, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 11), DirectionToMove.Right); }
            if (GridProperties[11, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 10), DirectionToMove.Right); }
            if (GridProperties[11, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 9), DirectionToMove.DownRight); }
            if (GridProperties[12, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 8), DirectionToMove.DownRight); }
            if (GridProperties[13, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 8), DirectionToMove.DownRight); }
            if (GridProperties[14, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 8), DirectionToMove.DownRight); }
            if (GridProperties[15, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 8), DirectionToMove.DownRight); }
            // The sixth ring, 48 cells, begins at (16,7). Ring n spans rows 13 - n to 17 + n, so
            // this one covers rows 7 to 23, and its bottom row, walked right to left, is row 23.
            // The eleventh ring spans rows 2 to 28, the full height any call in this method
            // addresses. Beyond it, rings can only grow sideways, which is why the later rings are
            // clipped into arcs.
            if (GridProperties[16, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 7), DirectionToMove.DownLeft); }
            if (GridProperties[17, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 7), DirectionToMove.DownLeft); }
            if (GridProperties[18, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 7), DirectionToMove.DownLeft); }
            if (GridProperties[19, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 7), DirectionToMove.DownLeft); }
            if (GridProperties[20, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 8), DirectionToMove.DownLeft); }
            if (GridProperties[20, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 9), DirectionToMove.Left); }
            if (GridProperties[21, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 10), DirectionToMove.Left); }
            if (GridProperties[21, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 11), DirectionToMove.Left); }
            if (GridProperties[22, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 12), DirectionToMove.Left); }
            if (GridProperties[22, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 13), DirectionToMove.Left); }
            if (GridProperties[23, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 14), DirectionToMove.Left); }
            if (GridProperties[23, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 15), DirectionToMove.Left); }
            if (GridProperties[23, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 16), DirectionToMove.Left); }
            if (GridProperties[22, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 17), DirectionToMove.Left); }
            if (GridProperties[22, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 18), DirectionToMove.Left); }
            if (GridProperties[21, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 19), DirectionToMove.Left); }
            if (GridProperties[21, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 20), DirectionToMove.Left); }
            if (GridProperties[20, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 21), DirectionToMove.Left); }
            if (GridProperties[20, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 22), DirectionToMove.UpLeft); }
            if (GridProperties[19, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 23), DirectionToMove.UpLeft); }
            if (GridProperties[18, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 23), DirectionToMove.UpLeft); }
            if (GridProperties[17, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 23), DirectionToMove.UpLeft); }
            if (GridProperties[16, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 23), DirectionToMove.UpLeft); }
            if (GridProperties[15, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 23), DirectionToMove.UpLeft); }
            if (GridProperties[14, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 23), DirectionToMove.UpRight); }
            if (GridProperties[13, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 23), DirectionToMove.UpRight); }
            if (GridProperties[12, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 23), DirectionToMove.UpRight); }
            if (GridProperties[11, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 23), DirectionToMove.UpRight); }
            if (GridProperties[11, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 22), DirectionToMove.UpRight); }
            if (GridProperties[10, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 21), DirectionToMove.Right); }
            if (GridProperties[10, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 20), DirectionToMove.Right); }
            if (GridProperties[9, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 19), DirectionToMove.Right); }
            if (GridProperties[9, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 18), DirectionToMove.Right); }
            if (GridProperties[8, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 17), DirectionToMove.Right); }
            if (GridProperties[8, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 16), DirectionToMove.Right); }
            if (GridProperties[7, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 15), DirectionToMove.Right); }
            if (GridProperties[8, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 14), DirectionToMove.Right); }
            if (GridProperties[8, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 13), DirectionToMove.Right); }
            if (GridProperties[9, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 12), DirectionToMove.Right); }
            if (GridProperties[9, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 11), DirectionToMove.Right); }
            if (GridProperties[10, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 10), DirectionToMove.Right); }
            if (GridProperties[10, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 9), DirectionToMove.Right); }
            if (GridProperties[11, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 8), DirectionToMove.DownRight); }
            if (GridProperties[11, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 7), DirectionToMove.DownRight); }
            if (GridProperties[12, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 7), DirectionToMove.DownRight); }
            if (GridProperties[13, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 7), DirectionToMove.DownRight); }
            if (GridProperties[14, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 7), DirectionToMove.DownRight); }
            if (GridProperties[15, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 7), DirectionToMove.DownRight); }
            // The seventh ring, 54 cells, begins at (16,6). Below a ring's top-right corner, a few
            // diagonal cells keep DownLeft before Left takes over, and their count grows slowly
            // with the ring. There are none in rings one to four and one in rings five and six.
            // There are two here, (20,7) and (21,8), and two in ring eight. Rings nine and ten
            // have three, and ring eleven has four. The lower-left corners mirror the same counts
            // with UpRight.
            if (GridProperties[16, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 6), DirectionToMove.DownLeft); }
            if (GridProperties[17, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 6), DirectionToMove.DownLeft); }
            if (GridProperties[18, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 6), DirectionToMove.DownLeft); }
            if (GridProperties[19, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 6), DirectionToMove.DownLeft); }
            if (GridProperties[20, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 6), DirectionToMove.DownLeft); }
            if (GridProperties[20, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 7), DirectionToMove.DownLeft); }
            if (GridProperties[21, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 8), DirectionToMove.DownLeft); }
            if (GridProperties[21, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 9), DirectionToMove.Left); }
            if (GridProperties[22, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 10), DirectionToMove.Left); }
            if (GridProperties[22, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 11), DirectionToMove.Left); }
            if (GridProperties[23, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 12), DirectionToMove.Left); }
            if (GridProperties[23, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 13), DirectionToMove.Left); }
            if (GridProperties[24, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 14), DirectionToMove.Left); }
            if (GridProperties[24, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 15), DirectionToMove.Left); }
            if (GridProperties[24, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 16), DirectionToMove.Left); }
            if (GridProperties[23, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 17), DirectionToMove.Left); }
            if (GridProperties[23, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 18), DirectionToMove.Left); }
            if (GridProperties[22, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 19), DirectionToMove.Left); }
            if (GridProperties[22, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 20), DirectionToMove.Left); }
            if (GridProperties[21, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 21), DirectionToMove.Left); }
            if (GridProperties[21, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 22), DirectionToMove.UpLeft); }
            if (GridProperties[20, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 23), DirectionToMove.UpLeft); }
            if (GridProperties[20, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 24), DirectionToMove.UpLeft); }
            if (GridProperties[19, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 24), DirectionToMove.UpLeft); }
            if (GridProperties[18, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 24), DirectionToMove.UpLeft); }
            if (GridProperties[17, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 24), DirectionToMove.UpLeft); }
            if (GridProperties[16, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 24), DirectionToMove.UpLeft); }
            if (GridProperties[15, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 24), DirectionToMove.UpRight); }
            if (GridProperties[14, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 24), DirectionToMove.UpRight); }
            if (GridProperties[13, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 24), DirectionToMove.UpRight); }
            if (GridProperties[12, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 24), DirectionToMove.UpRight); }
            if (GridProperties[11, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 24), DirectionToMove.UpRight); }
            if (GridProperties[10, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 23), DirectionToMove.UpRight); }
            if (GridProperties[10, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 22), DirectionToMove.UpRight); }
            if (GridProperties[9, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 21), DirectionToMove.Right); }
            if (GridProperties[9, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 20), DirectionToMove.Right); }
            if (GridProperties[8, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 19), DirectionToMove.Right); }
            if (GridProperties[8, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 18), DirectionToMove.Right); }
            if (GridProperties[7, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 17), DirectionToMove.Right); }
            if (GridProperties[7, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 16), DirectionToMove.Right); }
            if (GridProperties[6, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 15), DirectionToMove.Right); }
            if (GridProperties[7, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 14), DirectionToMove.Right); }
            if (GridProperties[7, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 13), DirectionToMove.Right); }
            if (GridProperties[8, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 12), DirectionToMove.Right); }
            if (GridProperties[8, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 11), DirectionToMove.Right); }
            if (GridProperties[9, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 10), DirectionToMove.Right); }
            if (GridProperties[9, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 9), DirectionToMove.Right); }
            if (GridProperties[10, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 8), DirectionToMove.DownRight); }
            if (GridProperties[10, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 7), DirectionToMove.DownRight); }
            if (GridProperties[11, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 6), DirectionToMove.DownRight); }
            if (GridProperties[12, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 6), DirectionToMove.DownRight); }
            if (GridProperties[13, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 6), DirectionToMove.DownRight); }
            if (GridProperties[14, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 6), DirectionToMove.DownRight); }
            if (GridProperties[15, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 6), DirectionToMove.DownRight); }
            // The eighth ring, 60 cells, begins at (16,5). Its left tip is (5,15), because the
            // left tip of ring n is column 13 - n. That runs from (12,15) in the first ring to
            // (2,15) in the eleventh. The twelfth ring is therefore the first to reach column 1,
            // the leftmost column addressed anywhere in this method. Its right tip at (25,15)
            // follows the 17 + n rule.
            if (GridProperties[16, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 5), DirectionToMove.DownLeft); }
            if (GridProperties[17, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 5), DirectionToMove.DownLeft); }
            if (GridProperties[18, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 5), DirectionToMove.DownLeft); }
            if (GridProperties[19, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 5), DirectionToMove.DownLeft); }
            if (GridProperties[20, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 5), DirectionToMove.DownLeft); }
            if (GridProperties[21, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 6), DirectionToMove.DownLeft); }
            if (GridProperties[21, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 7), DirectionToMove.DownLeft); }
            if (GridProperties[22, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 8), DirectionToMove.Left); }
            if (GridProperties[22, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 9), DirectionToMove.Left); }
            if (GridProperties[23, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 10), DirectionToMove.Left); }
            if (GridProperties[23, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 11), DirectionToMove.Left); }
            if (GridProperties[24, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 12), DirectionToMove.Left); }
            if (GridProperties[24, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 13), DirectionToMove.Left); }
            if (GridProperties[25, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 14), DirectionToMove.Left); }
            if (GridProperties[25, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 15), DirectionToMove.Left); }
            if (GridProperties[25, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 16), DirectionToMove.Left); }
            if (GridProperties[24, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 17), DirectionToMove.Left); }
            if (GridProperties[24, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 18), DirectionToMove.Left); }
            if (GridProperties[23, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 19), DirectionToMove.Left); }
            if (GridProperties[23, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 20), DirectionToMove.Left); }
            if (GridProperties[22, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 21), DirectionToMove.Left); }
            if (GridProperties[22, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 22), DirectionToMove.Left); }
            if (GridProperties[21, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 23), DirectionToMove.UpLeft); }
            if (GridProperties[21, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 24), DirectionToMove.UpLeft); }
            if (GridProperties[20, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 25), DirectionToMove.UpLeft); }
            if (GridProperties[19, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 25), DirectionToMove.UpLeft); }
            if (GridProperties[18, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 25), DirectionToMove.UpLeft); }
            if (GridProperties[17, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 25), DirectionToMove.UpLeft); }
            if (GridProperties[16, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 25), DirectionToMove.UpLeft); }
            if (GridProperties[15, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 25), DirectionToMove.UpLeft); }
            if (GridProperties[14, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 25), DirectionToMove.UpRight); }
            if (GridProperties[13, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 25), DirectionToMove.UpRight); }
            if (GridProperties[12, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 25), DirectionToMove.UpRight); }
            if (GridProperties[11, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 25), DirectionToMove.UpRight); }
            if (GridProperties[10, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 25), DirectionToMove.UpRight); }
            if (GridProperties[10, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 24), DirectionToMove.UpRight); }
            if (GridProperties[9, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 23), DirectionToMove.UpRight); }
            if (GridProperties[9, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 22), DirectionToMove.Right); }
            if (GridProperties[8, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 21), DirectionToMove.Right); }
            if (GridProperties[8, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 20), DirectionToMove.Right); }
            if (GridProperties[7, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 19), DirectionToMove.Right); }
            if (GridProperties[7, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 18), DirectionToMove.Right); }
            if (GridProperties[6, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 17), DirectionToMove.Right); }
            if (GridProperties[6, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 16), DirectionToMove.Right); }
            if (GridProperties[5, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 15), DirectionToMove.Right); }
            if (GridProperties[6, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 14), DirectionToMove.Right); }
            if (GridProperties[6, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 13), DirectionToMove.Right); }
            if (GridProperties[7, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 12), DirectionToMove.Right); }
            if (GridProperties[7, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 11), DirectionToMove.Right); }
            if (GridProperties[8, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 10), DirectionToMove.Right); }
            if (GridProperties[8, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 9), DirectionToMove.Right); }
            if (GridProperties[9, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 8), DirectionToMove.Right); }
            if (GridProperties[9, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 7), DirectionToMove.DownRight); }
            if (GridProperties[10, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 6), DirectionToMove.DownRight); }
            if (GridProperties[10, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 5), DirectionToMove.DownRight); }
            if (GridProperties[11, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 5), DirectionToMove.DownRight); }
            if (GridProperties[12, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 5), DirectionToMove.DownRight); }
            if (GridProperties[13, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 5), DirectionToMove.DownRight); }
            if (GridProperties[14, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 5), DirectionToMove.DownRight); }
            if (GridProperties[15, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 5), DirectionToMove.DownRight); }
            // The ninth ring, 66 cells, begins at (16,4). When it ends, 378 of the 778 checks have
            // been made, since 18 + 24 + ... + 66 = 378. Below its top-right corner (21,4), three
            // cells keep DownLeft: (21,5), (22,6) and (22,7). Then (23,8) takes Left. This ring's
            // bottom row is 26, and its lower-left corner keeps UpRight for the same number of
            // cells.
            if (GridProperties[16, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 4), DirectionToMove.DownLeft); }
            if (GridProperties[17, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 4), DirectionToMove.DownLeft); }
            if (GridProperties[18, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 4), DirectionToMove.DownLeft); }
            if (GridProperties[19, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 4), DirectionToMove.DownLeft); }
            if (GridProperties[20, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 4), DirectionToMove.DownLeft); }
            if (GridProperties[21, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 4), DirectionToMove.DownLeft); }
            if (GridProperties[21, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 5), DirectionToMove.DownLeft); }
            if (GridProperties[22, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 6), DirectionToMove.DownLeft); }
            if (GridProperties[22, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 7), DirectionToMove.DownLeft); }
            if (GridProperties[23, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 8), DirectionToMove.Left); }
            if (GridProperties[23, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 9), DirectionToMove.Left); }
            if (GridProperties[24, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 10), DirectionToMove.Left); }
            if (GridProperties[24, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 11), DirectionToMove.Left); }
            if (GridProperties[25, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 12), DirectionToMove.Left); }
            if (GridProperties[25, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 13), DirectionToMove.Left); }
            if (GridProperties[26, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 14), DirectionToMove.Left); }
            if (GridProperties[26, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 15), DirectionToMove.Left); }
            if (GridProperties[26, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 16), DirectionToMove.Left); }
            if (GridProperties[25, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 17), DirectionToMove.Left); }
            if (GridProperties[25, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 18), DirectionToMove.Left); }
            if (GridProperties[24, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 19), DirectionToMove.Left); }
            if (GridProperties[24, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 20), DirectionToMove.Left); }
            if (GridProperties[23, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 21), DirectionToMove.Left); }
            if (GridProperties[23, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 22), DirectionToMove.Left); }
            if (GridProperties[22, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 23), DirectionToMove.UpLeft); }
            if (GridProperties[22, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 24), DirectionToMove.UpLeft); }
            if (GridProperties[21, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 25), DirectionToMove.UpLeft); }
            if (GridProperties[21, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 26), DirectionToMove.UpLeft); }
            if (GridProperties[20, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 26), DirectionToMove.UpLeft); }
            if (GridProperties[19, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 26), DirectionToMove.UpLeft); }
            if (GridProperties[18, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 26), DirectionToMove.UpLeft); }
            if (GridProperties[17, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 26), DirectionToMove.UpLeft); }
            if (GridProperties[16, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 26), DirectionToMove.UpLeft); }
            if (GridProperties[15, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 26), DirectionToMove.UpRight); }
            if (GridProperties[14, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 26), DirectionToMove.UpRight); }
            if (GridProperties[13, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 26), DirectionToMove.UpRight); }
            if (GridProperties[12, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 26), DirectionToMove.UpRight); }
            if (GridProperties[11, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 26), DirectionToMove.UpRight); }
            if (GridProperties[10, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 26), DirectionToMove.UpRight); }
            if (GridProperties[9, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 25), DirectionToMove.UpRight); }
            if (GridProperties[9, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 24), DirectionToMove.UpRight); }
            if (GridProperties[8, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 23), DirectionToMove.UpRight); }
            if (GridProperties[8, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 22), DirectionToMove.Right); }
            if (GridProperties[7, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 21), DirectionToMove.Right); }
            if (GridProperties[7, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 20), DirectionToMove.Right); }
            if (GridProperties[6, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 19), DirectionToMove.Right); }
            if (GridProperties[6, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 18), DirectionToMove.Right); }
            if (GridProperties[5, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 17), DirectionToMove.Right); }
            if (GridProperties[5, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 16), DirectionToMove.Right); }
            if (GridProperties[4, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 15), DirectionToMove.Right); }
            if (GridProperties[5, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 14), DirectionToMove.Right); }
            if (GridProperties[5, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 13), DirectionToMove.Right); }
            if (GridProperties[6, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 12), DirectionToMove.Right); }
            if (GridProperties[6, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 11), DirectionToMove.Right); }
            if (GridProperties[7, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 10), DirectionToMove.Right); }
            if (GridProperties[7, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 9), DirectionToMove.Right); }
            if (GridProperties[8, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 8), DirectionToMove.Right); }
            if (GridProperties[8, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 7), DirectionToMove.DownRight); }
            if (GridProperties[9, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 6), DirectionToMove.DownRight); }
            if (GridProperties[9, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 5), DirectionToMove.DownRight); }
            if (GridProperties[10, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 4), DirectionToMove.DownRight); }
            if (GridProperties[11, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 4), DirectionToMove.DownRight); }
            if (GridProperties[12, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 4), DirectionToMove.DownRight); }
            if (GridProperties[13, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 4), DirectionToMove.DownRight); }
            if (GridProperties[14, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 4), DirectionToMove.DownRight); }
            if (GridProperties[15, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 4), DirectionToMove.DownRight); }
            // The tenth ring, 72 cells, begins at (16,3). Its lower-left diagonal mirrors the
            // top-right one. After the bottom-left corner (9,27), three more cells keep UpRight:
            // (9,26), (8,25) and (8,24). Then (7,23) turns to Right. That matches the three
            // DownLeft cells below this ring's top-right corner, (22,4), (22,5) and (23,6).
            if (GridProperties[16, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 3), DirectionToMove.DownLeft); }
            if (GridProperties[17, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 3), DirectionToMove.DownLeft); }
            if (GridProperties[18, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 3), DirectionToMove.DownLeft); }
            if (GridProperties[19, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 3), DirectionToMove.DownLeft); }
            if (GridProperties[20, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 3), DirectionToMove.DownLeft); }
            if (GridProperties[21, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 3), DirectionToMove.DownLeft); }
            if (GridProperties[22, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 4), DirectionToMove.DownLeft); }
            if (GridProperties[22, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 5), DirectionToMove.DownLeft); }
            if (GridProperties[23, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 6), DirectionToMove.DownLeft); }
            if (GridProperties[23, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 7), DirectionToMove.Left); }
            if (GridProperties[24, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 8), DirectionToMove.Left); }
            if (GridProperties[24, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 9), DirectionToMove.Left); }
            if (GridProperties[25, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 10), DirectionToMove.Left); }
            if (GridProperties[25, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 11), DirectionToMove.Left); }
            if (GridProperties[26, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 12), DirectionToMove.Left); }
            if (GridProperties[26, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 13), DirectionToMove.Left); }
            if (GridProperties[27, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 14), DirectionToMove.Left); }
            if (GridProperties[27, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 15), DirectionToMove.Left); }
            if (GridProperties[27, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 16), DirectionToMove.Left); }
            if (GridProperties[26, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 17), DirectionToMove.Left); }
            if (GridProperties[26, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 18), DirectionToMove.Left); }
            if (GridProperties[25, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 19), DirectionToMove.Left); }
            if (GridProperties[25, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 20), DirectionToMove.Left); }
            if (GridProperties[24, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 21), DirectionToMove.Left); }
            if (GridProperties[24, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 22), DirectionToMove.Left); }
            if (GridProperties[23, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 23), DirectionToMove.Left); }
            if (GridProperties[23, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 24), DirectionToMove.UpLeft); }
            if (GridProperties[22, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 25), DirectionToMove.UpLeft); }
            if (GridProperties[22, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 26), DirectionToMove.UpLeft); }
            if (GridProperties[21, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 27), DirectionToMove.UpLeft); }
            if (GridProperties[20, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 27), DirectionToMove.UpLeft); }
            if (GridProperties[19, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 27), DirectionToMove.UpLeft); }
            if (GridProperties[18, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 27), DirectionToMove.UpLeft); }
            if (GridProperties[17, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 27), DirectionToMove.UpLeft); }
            if (GridProperties[16, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 27), DirectionToMove.UpLeft); }
            if (GridProperties[15, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 27), DirectionToMove.UpLeft); }
            if (GridProperties[14, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 27), DirectionToMove.UpRight); }
            if (GridProperties[13, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 27), DirectionToMove.UpRight); }
            if (GridProperties[12, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 27), DirectionToMove.UpRight); }
            if (GridProperties[11, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 27), DirectionToMove.UpRight); }
            if (GridProperties[10, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 27), DirectionToMove.UpRight); }
            if (GridProperties[9, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 27), DirectionToMove.UpRight); }
            if (GridProperties[9, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 26), DirectionToMove.UpRight); }
            if (GridProperties[8, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 25), DirectionToMove.UpRight); }
            if (GridProperties[8, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 24), DirectionToMove.UpRight); }
            if (GridProperties[7, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 23), DirectionToMove.Right); }
            if (GridProperties[7, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 22), DirectionToMove.Right); }
            if (GridProperties[6, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 21), DirectionToMove.Right); }
            if (GridProperties[6, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 20), DirectionToMove.Right); }
            if (GridProperties[5, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 19), DirectionToMove.Right); }
            if (GridProperties[5, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 18), DirectionToMove.Right); }
            if (GridProperties[4, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 17), DirectionToMove.Right); }
            if (GridProperties[4, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 16), DirectionToMove.Right); }
            if (GridProperties[3, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 15), DirectionToMove.Right); }
            if (GridProperties[4, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 14), DirectionToMove.Right); }
            if (GridProperties[4, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 13), DirectionToMove.Right); }
            if (GridProperties[5, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 12), DirectionToMove.Right); }
            if (GridProperties[5, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 11), DirectionToMove.Right); }
            if (GridProperties[6, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 10), DirectionToMove.Right); }
            if (GridProperties[6, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 9), DirectionToMove.Right); }
            if (GridProperties[7, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 8), DirectionToMove.Right); }
            if (GridProperties[7, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 7), DirectionToMove.Right); }
            if (GridProperties[8, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 6), DirectionToMove.DownRight); }
            if (GridProperties[8, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 5), DirectionToMove.DownRight); }
            if (GridProperties[9, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 4), DirectionToMove.DownRight); }
            if (GridProperties[9, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 3), DirectionToMove.DownRight); }
            if (GridProperties[10, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 3), DirectionToMove.DownRight); }
            if (GridProperties[11, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 3), DirectionToMove.DownRight); }
            if (GridProperties[12, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 3), DirectionToMove.DownRight); }
            if (GridProperties[13, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 3), DirectionToMove.DownRight); }
            if (GridProperties[14, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 3), DirectionToMove.DownRight); }
            if (GridProperties[15, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 3), DirectionToMove.DownRight); }
            // The eleventh ring, 78 cells, begins at (16,2) and is the last complete one. Row 2 is
            // the topmost row any call addresses and row 28 the bottommost. The eleven complete
            // rings account for 528 checks. The remaining 250 belong to rings clipped by those
            // rows, and they run in the same inside-out order: 54, 52, 44, 36, 28, 20, 12 and
            // finally the 4 corner cells.
            if (GridProperties[16, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 2), DirectionToMove.DownLeft); }
            if (GridProperties[17, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 2), DirectionToMove.DownLeft); }
            if (GridProperties[18, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 2), DirectionToMove.DownLeft); }
            if (GridProperties[19, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 2), DirectionToMove.DownLeft); }
            if (GridProperties[20, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 2), DirectionToMove.DownLeft); }
            if (GridProperties[21, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 2), DirectionToMove.DownLeft); }
            if (GridProperties[22, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 2), DirectionToMove.DownLeft); }
            if (GridProperties[22, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 3), DirectionToMove.DownLeft); }
            if (GridProperties[23, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 4), DirectionToMove.DownLeft); }
            if (GridProperties[23, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 5), DirectionToMove.DownLeft); }
            if (GridProperties[24, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 6), DirectionToMove.DownLeft); }
            if (GridProperties[24, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 7), DirectionToMove.Left); }
            if (GridProperties[25, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 8), DirectionToMove.Left); }
            if (GridProperties[25, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 9), DirectionToMove.Left); }
            if (GridProperties[26, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 10), DirectionToMove.Left); }
            if (GridProperties[26, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 11), DirectionToMove.Left); }
            if (GridProperties[27, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 12), DirectionToMove.Left); }
            if (GridProperties[27, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 13), DirectionToMove.Left); }
            if (GridProperties[28, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 14), DirectionToMove.Left); }
            if (GridProperties[28, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 15), DirectionToMove.Left); }
            if (GridProperties[28, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 16), DirectionToMove.Left); }
            if (GridProperties[27, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 17), DirectionToMove.Left); }
            if (GridProperties[27, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 18), DirectionToMove.Left); }
            if (GridProperties[26, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 19), DirectionToMove.Left); }
            if (GridProperties[26, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 20), DirectionToMove.Left); }
            if (GridProperties[25, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 21), DirectionToMove.Left); }
            if (GridProperties[25, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 22), DirectionToMove.Left); }
            if (GridProperties[24, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 23), DirectionToMove.Left); }
            if (GridProperties[24, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 24), DirectionToMove.UpLeft); }
            if (GridProperties[23, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 25), DirectionToMove.UpLeft); }
            if (GridProperties[23, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 26), DirectionToMove.UpLeft); }
            if (GridProperties[22, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 27), DirectionToMove.UpLeft); }
            // (22,28) starts the eleventh ring's bottom row, which is row 28 walked right to left
            // from column 22 to column 9. The UpLeft/UpRight split falls between columns 16 and
            // 15, as row 28 is even. Columns 23 to 30 and 1 to 8 of row 28 are left for the
            // clipped rings that follow. One clipped ring takes one cell at each end of the row,
            // from (23,28) and (8,28) out to (30,28) and (1,28).
            if (GridProperties[22, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(22, 28), DirectionToMove.UpLeft); }
            if (GridProperties[21, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(21, 28), DirectionToMove.UpLeft); }
            if (GridProperties[20, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(20, 28), DirectionToMove.UpLeft); }
            if (GridProperties[19, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(19, 28), DirectionToMove.UpLeft); }
            if (GridProperties[18, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(18, 28), DirectionToMove.UpLeft); }
            if (GridProperties[17, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(17, 28), DirectionToMove.UpLeft); }
            if (GridProperties[16, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(16, 28), DirectionToMove.UpLeft); }
            if (GridProperties[15, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 28), DirectionToMove.UpRight); }
            if (GridProperties[14, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 28), DirectionToMove.UpRight); }
            if (GridProperties[13, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 28), DirectionToMove.UpRight); }
            if (GridProperties[12, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 28), DirectionToMove.UpRight); }
            if (GridProperties[11, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 28), DirectionToMove.UpRight); }
            if (GridProperties[10, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 28), DirectionToMove.UpRight); }
            if (GridProperties[9, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 28), DirectionToMove.UpRight); }
            if (GridProperties[8, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 27), DirectionToMove.UpRight); }
            if (GridProperties[8, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 26), DirectionToMove.UpRight); }
            if (GridProperties[7, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 25), DirectionToMove.UpRight); }
            if (GridProperties[7, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 24), DirectionToMove.UpRight); }
            if (GridProperties[6, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 23), DirectionToMove.Right); }
            if (GridProperties[6, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 22), DirectionToMove.Right); }
            if (GridProperties[5, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 21), DirectionToMove.Right); }
            if (GridProperties[5, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 20), DirectionToMove.Right); }
            if (GridProperties[4, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 19), DirectionToMove.Right); }
            if (GridProperties[4, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 18), DirectionToMove.Right); }
            if (GridProperties[3, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 17), DirectionToMove.Right); }
            if (GridProperties[3, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 16), DirectionToMove.Right); }
            if (GridProperties[2, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 15), DirectionToMove.Right); }
            if (GridProperties[3, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 14), DirectionToMove.Right); }
            if (GridProperties[3, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 13), DirectionToMove.Right); }
            if (GridProperties[4, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 12), DirectionToMove.Right); }
            if (GridProperties[4, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 11), DirectionToMove.Right); }
            if (GridProperties[5, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 10), DirectionToMove.Right); }
            if (GridProperties[5, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 9), DirectionToMove.Right); }
            if (GridProperties[6, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 8), DirectionToMove.Right); }
            if (GridProperties[6, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 7), DirectionToMove.Right); }
            if (GridProperties[7, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 6), DirectionToMove.DownRight); }
            if (GridProperties[7, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 5), DirectionToMove.DownRight); }
            if (GridProperties[8, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 4), DirectionToMove.DownRight); }
            if (GridProperties[8, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 3), DirectionToMove.DownRight); }
            // (9,2) resumes row 2 after the left side, and columns 9 to 15 close the ring with
            // DownRight. This ring covers row 2 from column 9 to 22. Its outer columns are then
            // visited two at a time, one pair per later ring: (23,2) and (8,2) first, out to
            // (30,2) and (1,2) in the corner ring.
            if (GridProperties[9, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(9, 2), DirectionToMove.DownRight); }
            if (GridProperties[10, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(10, 2), DirectionToMove.DownRight); }
            if (GridProperties[11, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(11, 2), DirectionToMove.DownRight); }
            if (GridProperties[12, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(12, 2), DirectionToMove.DownRight); }
            if (GridProperties[13, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(13, 2), DirectionToMove.DownRight); }
            if (GridProperties[14, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(14, 2), DirectionToMove.DownRight); }
            if (GridProperties[15, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(15, 2), DirectionToMove.DownRight); }
            // Rings beyond this point would need rows 1 and 29, which no call addresses, so each
            // later ring is clipped into two arcs. The right arc is walked from row 2 down to row
            // 28 with at most one cell per row. The left arc is then walked from row 28 back up to
            // row 2. This twelfth ring has 27 cells per arc, 54 in all, starting at (23,2) and
            // ending at (8,2).
            if (GridProperties[23, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 2), DirectionToMove.DownLeft); }
            if (GridProperties[23, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 3), DirectionToMove.DownLeft); }
            if (GridProperties[24, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 4), DirectionToMove.DownLeft); }
            if (GridProperties[24, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 5), DirectionToMove.DownLeft); }
            if (GridProperties[25, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 6), DirectionToMove.Left); }
            if (GridProperties[25, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 7), DirectionToMove.Left); }
            if (GridProperties[26, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 8), DirectionToMove.Left); }
            if (GridProperties[26, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 9), DirectionToMove.Left); }
            if (GridProperties[27, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 10), DirectionToMove.Left); }
            if (GridProperties[27, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 11), DirectionToMove.Left); }
            if (GridProperties[28, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 12), DirectionToMove.Left); }
            if (GridProperties[28, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 13), DirectionToMove.Left); }
            if (GridProperties[29, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 14), DirectionToMove.Left); }
            // (29,15) is the right end of odd row 15. This method addresses column 30 only on even
            // rows, so odd rows stop at column 29 both here and in the refill switch further down.
            // In that switch, the odd-row right-edge bubbles are placed at column 29 for the same
            // reason. Row 14 above and row 16 below reach column 30 one ring later.
            if (GridProperties[29, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 15), DirectionToMove.Left); }
            if (GridProperties[29, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 16), DirectionToMove.Left); }
            if (GridProperties[28, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 17), DirectionToMove.Left); }
            if (GridProperties[28, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 18), DirectionToMove.Left); }
            if (GridProperties[27, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 19), DirectionToMove.Left); }
            if (GridProperties[27, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 20), DirectionToMove.Left); }
            if (GridProperties[26, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 21), DirectionToMove.Left); }
            if (GridProperties[26, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 22), DirectionToMove.Left); }
            if (GridProperties[25, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 23), DirectionToMove.Left); }
            if (GridProperties[25, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 24), DirectionToMove.Left); }
            if (GridProperties[24, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 25), DirectionToMove.UpLeft); }
            if (GridProperties[24, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 26), DirectionToMove.UpLeft); }
            if (GridProperties[23, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 27), DirectionToMove.UpLeft); }
            // (23,28) ends the right arc on the bottom row with UpLeft, after (24,25), (24,26) and
            // (23,27). Clipped arcs keep the same direction pattern as complete rings: Down
            // directions near the top, Left along the side, and Up directions near the bottom.
            // Only the top and bottom rows that would join the arcs are missing. The arc as a
            // whole holds 4 DownLeft, 19 Left and 4 UpLeft cells.
            if (GridProperties[23, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(23, 28), DirectionToMove.UpLeft); }
            // (8,28) opens the left arc at the bottom row, mirroring (23,28), which closed the
            // right arc. Both arcs of a clipped ring are finished before the next ring starts. The
            // thirteenth ring's cells on either margin are therefore checked only after all 54
            // cells of this one. The left arc runs bottom to top, so its UpRight cells come first
            // and its DownRight cells last.
            if (GridProperties[8, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 28), DirectionToMove.UpRight); }
            if (GridProperties[7, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 27), DirectionToMove.UpRight); }
            if (GridProperties[7, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 26), DirectionToMove.UpRight); }
            if (GridProperties[6, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 25), DirectionToMove.UpRight); }
            if (GridProperties[6, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 24), DirectionToMove.Right); }
            if (GridProperties[5, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 23), DirectionToMove.Right); }
            if (GridProperties[5, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 22), DirectionToMove.Right); }
            if (GridProperties[4, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 21), DirectionToMove.Right); }
            if (GridProperties[4, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 20), DirectionToMove.Right); }
            if (GridProperties[3, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 19), DirectionToMove.Right); }
            if (GridProperties[3, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 18), DirectionToMove.Right); }
            if (GridProperties[2, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 17), DirectionToMove.Right); }
            if (GridProperties[2, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 16), DirectionToMove.Right); }
            // (1,15) is this ring's left tip and the only column-1 cell on row 15. Because it is
            // taken here, the thirteenth ring's left arc jumps from (1,16) straight to (1,14).
            // From then on, each left arc leaves out a widening band of rows around row 15. The
            // right arcs do the same from the thirteenth ring on.
            if (GridProperties[1, 15].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 15), DirectionToMove.Right); }
            if (GridProperties[2, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 14), DirectionToMove.Right); }
            if (GridProperties[2, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 13), DirectionToMove.Right); }
            if (GridProperties[3, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 12), DirectionToMove.Right); }
            if (GridProperties[3, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 11), DirectionToMove.Right); }
            if (GridProperties[4, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 10), DirectionToMove.Right); }
            if (GridProperties[4, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 9), DirectionToMove.Right); }
            if (GridProperties[5, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 8), DirectionToMove.Right); }
            if (GridProperties[5, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 7), DirectionToMove.Right); }
            if (GridProperties[6, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 6), DirectionToMove.Right); }
            // (6,6) takes Right, and (6,5) just above it takes DownRight. On clipped left arcs,
            // the upper-left part switches from Right to DownRight a few rows below row 2, the
            // same kind of per-cell split as on the complete rings. Here four cells carry
            // DownRight: (6,5), (7,4), (7,3) and (8,2). In the corner ring only (1,2) does.
            if (GridProperties[6, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 5), DirectionToMove.DownRight); }
            if (GridProperties[7, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 4), DirectionToMove.DownRight); }
            if (GridProperties[7, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 3), DirectionToMove.DownRight); }
            if (GridProperties[8, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(8, 2), DirectionToMove.DownRight); }
            // The thirteenth ring, 52 cells, starts at (24,2). Each arc has 26 cells, one per row
            // except row 15. On the right, odd row 15 has no column 30, and its last cell (29,15)
            // belonged to the twelfth ring. On the left, (1,15) did too. The first three right-arc
            // cells below (24,2) keep DownLeft before Left starts at (26,6).
            if (GridProperties[24, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 2), DirectionToMove.DownLeft); }
            if (GridProperties[24, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 3), DirectionToMove.DownLeft); }
            if (GridProperties[25, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 4), DirectionToMove.DownLeft); }
            if (GridProperties[25, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 5), DirectionToMove.DownLeft); }
            if (GridProperties[26, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 6), DirectionToMove.Left); }
            if (GridProperties[26, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 7), DirectionToMove.Left); }
            if (GridProperties[27, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 8), DirectionToMove.Left); }
            if (GridProperties[27, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 9), DirectionToMove.Left); }
            if (GridProperties[28, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 10), DirectionToMove.Left); }
            if (GridProperties[28, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 11), DirectionToMove.Left); }
            if (GridProperties[29, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 12), DirectionToMove.Left); }
            if (GridProperties[29, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 13), DirectionToMove.Left); }
            if (GridProperties[30, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 14), DirectionToMove.Left); }
            // (30,16) directly follows (30,14) because this right arc has no cell on row 15. Row
            // 16 is even and ends at column 30, while odd row 15 ended at column 29 in the
            // previous ring. The right arcs of later clipped rings skip more rows still, two more
            // per ring, until only the corner rows are left.
            if (GridProperties[30, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 16), DirectionToMove.Left); }
            if (GridProperties[29, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 17), DirectionToMove.Left); }
            if (GridProperties[29, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 18), DirectionToMove.Left); }
            if (GridProperties[28, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 19), DirectionToMove.Left); }
            if (GridProperties[28, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 20), DirectionToMove.Left); }
            if (GridProperties[27, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 21), DirectionToMove.Left); }
            if (GridProperties[27, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 22), DirectionToMove.Left); }
            if (GridProperties[26, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 23), DirectionToMove.Left); }
            if (GridProperties[26, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 24), DirectionToMove.Left); }
            if (GridProperties[25, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 25), DirectionToMove.UpLeft); }
            if (GridProperties[25, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 26), DirectionToMove.UpLeft); }
            if (GridProperties[24, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 27), DirectionToMove.UpLeft); }
            if (GridProperties[24, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(24, 28), DirectionToMove.UpLeft); }
            if (GridProperties[7, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 28), DirectionToMove.UpRight); }
            if (GridProperties[6, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 27), DirectionToMove.UpRight); }
            if (GridProperties[6, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 26), DirectionToMove.UpRight); }
            if (GridProperties[5, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 25), DirectionToMove.UpRight); }
            if (GridProperties[5, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 24), DirectionToMove.Right); }
            if (GridProperties[4, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 23), DirectionToMove.Right); }
            if (GridProperties[4, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 22), DirectionToMove.Right); }
            if (GridProperties[3, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 21), DirectionToMove.Right); }
            if (GridProperties[3, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 20), DirectionToMove.Right); }
            if (GridProperties[2, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 19), DirectionToMove.Right); }
            if (GridProperties[2, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 18), DirectionToMove.Right); }
            if (GridProperties[1, 17].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 17), DirectionToMove.Right); }
            if (GridProperties[1, 16].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 16), DirectionToMove.Right); }
            if (GridProperties[1, 14].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 14), DirectionToMove.Right); }
            if (GridProperties[1, 13].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 13), DirectionToMove.Right); }
            if (GridProperties[2, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 12), DirectionToMove.Right); }
            if (GridProperties[2, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 11), DirectionToMove.Right); }
            if (GridProperties[3, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 10), DirectionToMove.Right); }
            if (GridProperties[3, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 9), DirectionToMove.Right); }
            if (GridProperties[4, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 8), DirectionToMove.Right); }
            if (GridProperties[4, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 7), DirectionToMove.Right); }
            if (GridProperties[5, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 6), DirectionToMove.Right); }
            if (GridProperties[5, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 5), DirectionToMove.DownRight); }
            if (GridProperties[6, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 4), DirectionToMove.DownRight); }
            if (GridProperties[6, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 3), DirectionToMove.DownRight); }
            if (GridProperties[7, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(7, 2), DirectionToMove.DownRight); }
            // The fourteenth ring, 44 cells, starts at (25,2). From here the gap around row 15
            // widens by two rows per ring. This ring skips rows 13 to 17 on both arcs, the
            // fifteenth rows 11 to 19, the sixteenth rows 9 to 21, the seventeenth 7 to 23 and the
            // eighteenth 5 to 25. Each arc here has 22 cells, eleven above the gap and eleven
            // below it.
            if (GridProperties[25, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 2), DirectionToMove.DownLeft); }
            if (GridProperties[25, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 3), DirectionToMove.DownLeft); }
            if (GridProperties[26, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 4), DirectionToMove.DownLeft); }
            if (GridProperties[26, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 5), DirectionToMove.Left); }
            if (GridProperties[27, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 6), DirectionToMove.Left); }
            if (GridProperties[27, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 7), DirectionToMove.Left); }
            if (GridProperties[28, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 8), DirectionToMove.Left); }
            if (GridProperties[28, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 9), DirectionToMove.Left); }
            if (GridProperties[29, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 10), DirectionToMove.Left); }
            if (GridProperties[29, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 11), DirectionToMove.Left); }
            if (GridProperties[30, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 12), DirectionToMove.Left); }
            // (30,18) follows (30,12) because this arc skips rows 13 to 17. On those rows the
            // rightmost cells, (29,13) to (29,17) and (30,14), (30,16), were already checked in
            // the twelfth and thirteenth rings. Cells (30,12) and (30,18) are two rows above and
            // below that band, and both take Left like the rest of the right side.
            if (GridProperties[30, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 18), DirectionToMove.Left); }
            if (GridProperties[29, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 19), DirectionToMove.Left); }
            if (GridProperties[29, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 20), DirectionToMove.Left); }
            if (GridProperties[28, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 21), DirectionToMove.Left); }
            if (GridProperties[28, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 22), DirectionToMove.Left); }
            if (GridProperties[27, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 23), DirectionToMove.Left); }
            if (GridProperties[27, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 24), DirectionToMove.Left); }
            if (GridProperties[26, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 25), DirectionToMove.Left); }
            if (GridProperties[26, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 26), DirectionToMove.UpLeft); }
            if (GridProperties[25, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 27), DirectionToMove.UpLeft); }
            if (GridProperties[25, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(25, 28), DirectionToMove.UpLeft); }
            // (6,28) starts the fourteenth ring's left arc. Its first three cells take UpRight,
            // and (4,25) already takes Right. In the thirteenth ring, four cells took UpRight,
            // from (7,28) to (5,25), before Right started at (5,24). The UpRight group shrinks by
            // one cell here, and the DownRight group at the top of the arc shrinks the same way.
            if (GridProperties[6, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 28), DirectionToMove.UpRight); }
            if (GridProperties[5, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 27), DirectionToMove.UpRight); }
            if (GridProperties[5, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 26), DirectionToMove.UpRight); }
            if (GridProperties[4, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 25), DirectionToMove.Right); }
            if (GridProperties[4, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 24), DirectionToMove.Right); }
            if (GridProperties[3, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 23), DirectionToMove.Right); }
            if (GridProperties[3, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 22), DirectionToMove.Right); }
            if (GridProperties[2, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 21), DirectionToMove.Right); }
            if (GridProperties[2, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 20), DirectionToMove.Right); }
            if (GridProperties[1, 19].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 19), DirectionToMove.Right); }
            if (GridProperties[1, 18].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 18), DirectionToMove.Right); }
            // (1,12) follows (1,18) on the left arc. It is the left-hand counterpart of the right
            // arc's jump from (30,12) to (30,18). The column-1 cells on rows 13 to 17 were already
            // checked: (1,15) in the twelfth ring, and (1,13), (1,14), (1,16), (1,17) in the
            // thirteenth. Every cell below the gap on this arc takes Right until (5,4) turns to
            // DownRight.
            if (GridProperties[1, 12].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 12), DirectionToMove.Right); }
            if (GridProperties[1, 11].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 11), DirectionToMove.Right); }
            if (GridProperties[2, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 10), DirectionToMove.Right); }
            if (GridProperties[2, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 9), DirectionToMove.Right); }
            if (GridProperties[3, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 8), DirectionToMove.Right); }
            if (GridProperties[3, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 7), DirectionToMove.Right); }
            if (GridProperties[4, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 6), DirectionToMove.Right); }
            if (GridProperties[4, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 5), DirectionToMove.Right); }
            if (GridProperties[5, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 4), DirectionToMove.DownRight); }
            if (GridProperties[5, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 3), DirectionToMove.DownRight); }
            if (GridProperties[6, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(6, 2), DirectionToMove.DownRight); }
            // The fifteenth ring, 36 cells, starts at (26,2) and skips rows 11 to 19 on both arcs.
            // That leaves nine rows above the gap and nine below, 18 cells per arc. (30,10) and
            // (30,20) are the last right-column cells before and after the gap. Its right arc
            // keeps DownLeft for only (26,2), (26,3) and (27,4) before (27,5) turns to Left.
            if (GridProperties[26, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 2), DirectionToMove.DownLeft); }
            if (GridProperties[26, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 3), DirectionToMove.DownLeft); }
            if (GridProperties[27, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 4), DirectionToMove.DownLeft); }
            if (GridProperties[27, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 5), DirectionToMove.Left); }
            if (GridProperties[28, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 6), DirectionToMove.Left); }
            if (GridProperties[28, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 7), DirectionToMove.Left); }
            if (GridProperties[29, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 8), DirectionToMove.Left); }
            if (GridProperties[29, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 9), DirectionToMove.Left); }
            if (GridProperties[30, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 10), DirectionToMove.Left); }
            if (GridProperties[30, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 20), DirectionToMove.Left); }
            if (GridProperties[29, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 21), DirectionToMove.Left); }
            if (GridProperties[29, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 22), DirectionToMove.Left); }
            if (GridProperties[28, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 23), DirectionToMove.Left); }
            if (GridProperties[28, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 24), DirectionToMove.Left); }
            if (GridProperties[27, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 25), DirectionToMove.Left); }
            if (GridProperties[27, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 26), DirectionToMove.UpLeft); }
            if (GridProperties[26, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 27), DirectionToMove.UpLeft); }
            if (GridProperties[26, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(26, 28), DirectionToMove.UpLeft); }
            if (GridProperties[5, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 28), DirectionToMove.UpRight); }
            if (GridProperties[4, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 27), DirectionToMove.UpRight); }
            if (GridProperties[4, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 26), DirectionToMove.UpRight); }
            if (GridProperties[3, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 25), DirectionToMove.Right); }
            if (GridProperties[3, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 24), DirectionToMove.Right); }
            if (GridProperties[2, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 23), DirectionToMove.Right); }
            if (GridProperties[2, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 22), DirectionToMove.Right); }
            if (GridProperties[1, 21].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 21), DirectionToMove.Right); }
            if (GridProperties[1, 20].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 20), DirectionToMove.Right); }
            if (GridProperties[1, 10].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 10), DirectionToMove.Right); }
            if (GridProperties[1, 9].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 9), DirectionToMove.Right); }
            if (GridProperties[2, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 8), DirectionToMove.Right); }
            if (GridProperties[2, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 7), DirectionToMove.Right); }
            if (GridProperties[3, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 6), DirectionToMove.Right); }
            if (GridProperties[3, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 5), DirectionToMove.Right); }
            if (GridProperties[4, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 4), DirectionToMove.DownRight); }
            if (GridProperties[4, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 3), DirectionToMove.DownRight); }
            if (GridProperties[5, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(5, 2), DirectionToMove.DownRight); }
            // The sixteenth ring, 28 cells, starts at (27,2). Its right arc keeps DownLeft only
            // for (27,2) and (27,3) and takes Left from (28,4). Near the corners of the board the
            // diagonal groups shrink as the arcs shorten. Each arc now covers rows 2 to 8 and 22
            // to 28, seven rows per band, fourteen cells per arc.
            if (GridProperties[27, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 2), DirectionToMove.DownLeft); }
            if (GridProperties[27, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 3), DirectionToMove.DownLeft); }
            if (GridProperties[28, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 4), DirectionToMove.Left); }
            if (GridProperties[28, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 5), DirectionToMove.Left); }
            if (GridProperties[29, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 6), DirectionToMove.Left); }
            if (GridProperties[29, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 7), DirectionToMove.Left); }
            if (GridProperties[30, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 8), DirectionToMove.Left); }
            if (GridProperties[30, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 22), DirectionToMove.Left); }
            if (GridProperties[29, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 23), DirectionToMove.Left); }
            if (GridProperties[29, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 24), DirectionToMove.Left); }
            if (GridProperties[28, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 25), DirectionToMove.Left); }
            if (GridProperties[28, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 26), DirectionToMove.Left); }
            if (GridProperties[27, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 27), DirectionToMove.UpLeft); }
            if (GridProperties[27, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(27, 28), DirectionToMove.UpLeft); }
            if (GridProperties[4, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 28), DirectionToMove.UpRight); }
            if (GridProperties[3, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 27), DirectionToMove.UpRight); }
            // (3,26) takes Right straight after (4,28) and (3,27) took UpRight. This sixteenth
            // ring's lower-left part has only two UpRight cells, against four in the thirteenth
            // ring. The top of the same arc ends with just (3,3) and (4,2) on DownRight. The same
            // cell-by-cell pattern, only shorter, runs through each of the remaining rings.
            if (GridProperties[3, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 26), DirectionToMove.Right); }
            if (GridProperties[2, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 25), DirectionToMove.Right); }
            if (GridProperties[2, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 24), DirectionToMove.Right); }
            if (GridProperties[1, 23].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 23), DirectionToMove.Right); }
            if (GridProperties[1, 22].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 22), DirectionToMove.Right); }
            if (GridProperties[1, 8].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 8), DirectionToMove.Right); }
            if (GridProperties[1, 7].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 7), DirectionToMove.Right); }
            if (GridProperties[2, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 6), DirectionToMove.Right); }
            if (GridProperties[2, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 5), DirectionToMove.Right); }
            if (GridProperties[3, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 4), DirectionToMove.Right); }
            if (GridProperties[3, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 3), DirectionToMove.DownRight); }
            if (GridProperties[4, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(4, 2), DirectionToMove.DownRight); }
            // The seventeenth ring, 20 cells, starts at (28,2). Each arc covers rows 2 to 6 and 24
            // to 28, five rows per band and ten cells per arc. On its right arc, (28,2) and (28,3)
            // keep DownLeft and (29,4) already takes Left. At the bottom, (28,27) and (28,28) take
            // UpLeft, mirroring the top.
            if (GridProperties[28, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 2), DirectionToMove.DownLeft); }
            if (GridProperties[28, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 3), DirectionToMove.DownLeft); }
            if (GridProperties[29, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 4), DirectionToMove.Left); }
            if (GridProperties[29, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 5), DirectionToMove.Left); }
            if (GridProperties[30, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 6), DirectionToMove.Left); }
            if (GridProperties[30, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 24), DirectionToMove.Left); }
            if (GridProperties[29, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 25), DirectionToMove.Left); }
            if (GridProperties[29, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 26), DirectionToMove.Left); }
            if (GridProperties[28, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 27), DirectionToMove.UpLeft); }
            if (GridProperties[28, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(28, 28), DirectionToMove.UpLeft); }
            if (GridProperties[3, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 28), DirectionToMove.UpRight); }
            if (GridProperties[2, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 27), DirectionToMove.UpRight); }
            if (GridProperties[2, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 26), DirectionToMove.Right); }
            if (GridProperties[1, 25].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 25), DirectionToMove.Right); }
            if (GridProperties[1, 24].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 24), DirectionToMove.Right); }
            if (GridProperties[1, 6].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 6), DirectionToMove.Right); }
            if (GridProperties[1, 5].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 5), DirectionToMove.Right); }
            if (GridProperties[2, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 4), DirectionToMove.Right); }
            if (GridProperties[2, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 3), DirectionToMove.DownRight); }
            if (GridProperties[3, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(3, 2), DirectionToMove.DownRight); }
            // The eighteenth ring, 12 cells, starts at (29,2). Each arc now covers only rows 2 to
            // 4 and 26 to 28, three cells per band. Its right arc holds (29,2), (29,3), (30,4),
            // (30,26), (29,27) and (29,28). The left arc mirrors it on columns 1 and 2, from
            // (2,28) up to (2,2).
            if (GridProperties[29, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 2), DirectionToMove.DownLeft); }
            // (29,3) already takes Left one row below the top. Row 3 is odd, so (29,3) is that
            // row's last cell, and only (29,2) on this arc keeps DownLeft. At the bottom, (29,27)
            // likewise takes Left and only (29,28) takes UpLeft. The right arc's six cells thus
            // split one DownLeft, four Left and one UpLeft.
            if (GridProperties[29, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 3), DirectionToMove.Left); }
            if (GridProperties[30, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 4), DirectionToMove.Left); }
            if (GridProperties[30, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 26), DirectionToMove.Left); }
            if (GridProperties[29, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 27), DirectionToMove.Left); }
            if (GridProperties[29, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(29, 28), DirectionToMove.UpLeft); }
            if (GridProperties[2, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 28), DirectionToMove.UpRight); }
            // (1,27) and (1,26) take Right on the left margin, while (2,28) just before them took
            // UpRight. At the top of the arc, (1,4) and (1,3) take Right and (2,2) takes
            // DownRight. This is the same pattern the larger left arcs follow, shrunk to one
            // diagonal cell at each end.
            if (GridProperties[1, 27].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 27), DirectionToMove.Right); }
            if (GridProperties[1, 26].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 26), DirectionToMove.Right); }
            if (GridProperties[1, 4].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 4), DirectionToMove.Right); }
            if (GridProperties[1, 3].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 3), DirectionToMove.Right); }
            if (GridProperties[2, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(2, 2), DirectionToMove.DownRight); }
            // The nineteenth and last ring is the four corner cells, each given the diagonal that
            // points toward the middle: (30,2) DownLeft, (30,28) UpLeft, (1,28) UpRight and (1,2)
            // DownRight. As the cells furthest from (15,15), they come after every other check in
            // the list. The list order is right top, right bottom, left bottom, left top, as on
            // the clipped arcs.
            if (GridProperties[30, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 2), DirectionToMove.DownLeft); }
            if (GridProperties[30, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(30, 28), DirectionToMove.UpLeft); }
            if (GridProperties[1, 28].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 28), DirectionToMove.UpRight); }
            // (1,2) is the final check of the move list. The level and refill code below runs only
            // after it and every earlier MoveBubbleIn call have returned. Border cells written
            // there are therefore written after all moves of this pass. In a puzzle game, nothing
            // else touches the grid before the closing collection.
            if (GridProperties[1, 2].Color != Properties.BubbleColor.Empty) { MoveBubbleIn(new GridVertex(1, 2), DirectionToMove.DownRight); }
          

            // Puzzle games stop after the moves: the level counter, the chalk-board display, the
            // pattern load and the border refill all live inside this branch. Only non-puzzle game
            // types advance currentTrueLevel, and only they get new bubbles. Any game type other
            // than Puzzle takes this branch, not just one named endless type.
            if (Properties.Type != Properties.GameType.Puzzle)
            {
                string level = "";

                // A new Random is created on every call. The two picks of this branch draw from it
                // in order: first the variant number, then the pattern number. Its state is not
                // kept between calls, so each call's draws start from a freshly seeded generator
                // rather than continuing one sequence.
                Random r = new Random();
                // Random.Next(1, 5) returns 1, 2, 3 or 4, because the upper bound is excluded.
                // This value becomes the part after the hyphen in the asset name, so the content
                // set needs variants 1 to 4 of every pattern number that can be drawn. It is drawn
                // before currentTrueLevel is raised, and its range does not depend on the level.
                int color = r.Next(1, 5);

                //Update Chalk board when not puzzle..
                currentTrueLevel = currentTrueLevel + 1;

                // currentTrueLevel has just been raised by one, so a call that finds it at 4 reads
                // CurrentLevel[5]. MaterialRegionIndex takes that entry minus one, turning a level
                // counted from 1 into a region index counted from 0. For example, an entry of 3
                // selects region 2 of the LevelDisplay sprite's material. Once the counter passes
                // 25 the display is left unchanged, and this line no longer indexes CurrentLevel.
                if (currentTrueLevel <= 25) { TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("LevelDisplay").MaterialRegionIndex = CurrentLevel[currentTrueLevel] - 1; }

                int lvl = 1;

                // At exactly 25 both conditions hold. The display above still reads
                // CurrentLevel[25], but the draw bound is fixed at 10 rather than taken from
                // CurrentLevel[25]. For every later call, the bound stays 10 and CurrentLevel is
                // not read at all. Below 25, the bound comes from the same entry the display used.
                if (currentTrueLevel >= 25) { lvl = 10; }
                else { lvl = CurrentLevel[currentTrueLevel]; }

                Random r1 = r;  // one generator for both picks, so they never share a seed
                // Random.Next(1, lvl) excludes its upper bound, so the draw is 1 to lvl - 1. With
                // lvl 10 it is 1 to 9, and with lvl 4 it is 1 to 3. With lvl 1 the bounds are
                // equal and the result is 1. A CurrentLevel entry below 1 would put the lower
                // bound above the upper one, which Random.Next rejects with
                // ArgumentOutOfRangeException.
                int level1 = r1.Next(1, lvl);
                lvl = level1;
                // The asset suffix joins the two draws with a hyphen, pattern number first: a
                // pattern draw of 7 and a variant of 3 give "7-3". Both parts are plain decimal
                // ToString output with no padding. Once the bound is capped at 10, the first part
                // is at most 9. Below level 25 it is at most the CurrentLevel entry minus one.
                level = lvl.ToString() + "-" + color.ToString();


                // The game's ContentManager resolves the name under its content root, so a draw of
                // 7 and 3 loads "data/bubbleGrid/Add7-3". An asset must exist for every pattern
                // number the draw can give, combined with every variant 1 to 4, or Load throws
                // ContentLoadException. ContentManager caches assets by name, so a repeated pair
                // returns the object already loaded.
                BubbleGridAddition grid = Game.Instance.Content.Load<BubbleGridLibrary.BubbleGridAddition>("data/bubbleGrid/Add" + level);


                // The loop visits every entry of grid.Color in index order, and the switch maps
                // each index to one border cell. An empty array places nothing. A shorter one
                // fills the border in the switch's order: row 2 first, then the side cells from
                // row 3 down, then row 28. No index is skipped or visited twice, so each mapped
                // cell is written at most once.
                for (int y = 0; y <= grid.Color.Length - 1; y++)
                {
                    // The switch turns the array index into board coordinates in three bands.
                    // Indices 0 to 29 are row 2, indices 30 to 79 are the two edge cells of rows 3
                    // to 27, and indices 80 to 109 are row 28. That is 30 + 50 + 30 = 110 cells,
                    // exactly the outermost cells of each row plus the full top and bottom rows of
                    // the area the move list addresses.
                    switch (y)
                    {
                        // Across row 2 the column is index + 1, so grid.Color[0] lands on (1,2)
                        // and grid.Color[14] on (15,2). The colour is written to GridProperties
                        // before CreateEndlessBubble is called with the same coordinates, so
                        // anything that call reads from the cell already sees the new colour. The
                        // cast to Properties.BubbleColor does not check that the value names a
                        // defined member.
                        case (int)0: GridProperties[1, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 2); break;
                        case (int)1: GridProperties[2, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(2, 2); break;
                        case (int)2: GridProperties[3, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(3, 2); break;
                        case (int)3: GridProperties[4, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(4, 2); break;
                        case (int)4: GridProperties[5, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(5, 2); break;
                        case (int)5: GridProperties[6, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(6, 2); break;
                        case (int)6: GridProperties[7, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(7, 2); break;
                        case (int)7: GridProperties[8, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(8, 2); break;
                        case (int)8: GridProperties[9, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(9, 2); break;
                        case (int)9: GridProperties[10, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(10, 2); break;
                        case (int)10: GridProperties[11, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(11, 2); break;
                        case (int)11: GridProperties[12, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(12, 2); break;
                        case (int)12: GridProperties[13, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(13, 2); break;
                        case (int)13: GridProperties[14, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(14, 2); break;
                        case (int)14: GridProperties[15, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(15, 2); break;
                        // No Empty check guards these writes, unlike the move list above. The
                        // pattern's value replaces whatever the cell holds at this point,
                        // including whatever MoveBubbleIn left there. A pattern value equal to
                        // Empty is written like any other, and CreateEndlessBubble is still called
                        // for that cell.
                        case (int)15: GridProperties[16, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(16, 2); break;
                        case (int)16: GridProperties[17, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(17, 2); break;
                        case (int)17: GridProperties[18, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(18, 2); break;
                        case (int)18: GridProperties[19, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(19, 2); break;
                        case (int)19: GridProperties[20, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(20, 2); break;
                        case (int)20: GridProperties[21, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(21, 2); break;
                        case (int)21: GridProperties[22, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(22, 2); break;
                        case (int)22: GridProperties[23, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(23, 2); break;
                        case (int)23: GridProperties[24, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(24, 2); break;
                        case (int)24: GridProperties[25, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(25, 2); break;
                        case (int)25: GridProperties[26, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(26, 2); break;
                        case (int)26: GridProperties[27, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(27, 2); break;
                        case (int)27: GridProperties[28, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(28, 2); break;
                        case (int)28: GridProperties[29, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 2); break;
                        // Index 29 ends row 2 at column 30. Row 2 is even, and even rows in this
                        // method run to column 30, so all 30 row-2 cells that the move list checks
                        // have a refill entry here. The next index moves to row 3 and to the side
                        // bands.
                        case (int)29: GridProperties[30, 2].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 2); break;


                        // From index 30 the side cells alternate left and right. The row is 3 +
                        // (index - 30) / 2 with integer division. An even index gives column 1 and
                        // an odd index the row's last column. So index 30 is (1,3), index 31 is
                        // (29,3) and index 32 is (1,4). Each row from 3 to 27 thus takes two
                        // consecutive indices, left edge first.
                        case (int)30: GridProperties[1, 3].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 3); break;
                        // Row 3 is odd, so its right edge is column 29, matching the move list,
                        // where odd rows never go past 29 and (29,3) is checked in the eighteenth
                        // ring. The right-edge column alternates 29, 30, 29, 30 down the sides. An
                        // entry written to the wrong one would address a cell the move list never
                        // checks.
                        case (int)31: GridProperties[29, 3].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 3); break;

                        case (int)32: GridProperties[1, 4].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 4); break;
                        // Row 4 is even, so its right edge is column 30, the cell (30,4) that the
                        // eighteenth ring's right arc checks. The same even/odd rule fixes every
                        // right-edge case below. Even rows 4 to 26 use column 30, and odd rows 3
                        // to 27 use column 29.
                        case (int)33: GridProperties[30, 4].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 4); break;

                        case (int)34: GridProperties[1, 5].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 5); break;
                        case (int)35: GridProperties[29, 5].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 5); break;

                        case (int)36: GridProperties[1, 6].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 6); break;
                        case (int)37: GridProperties[30, 6].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 6); break;

                        case (int)38: GridProperties[1, 7].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 7); break;
                        case (int)39: GridProperties[29, 7].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 7); break;

                        case (int)40: GridProperties[1, 8].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 8); break;
                        case (int)41: GridProperties[30, 8].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 8); break;

                        case (int)42: GridProperties[1, 9].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 9); break;
                        case (int)43: GridProperties[29, 9].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 9); break;

                        case (int)44: GridProperties[1, 10].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 10); break;
                        case (int)45: GridProperties[30, 10].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 10); break;

                        case (int)46: GridProperties[1, 11].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 11); break;
                        case (int)47: GridProperties[29, 11].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 11); break;

                        case (int)48: GridProperties[1, 12].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 12); break;
                        case (int)49: GridProperties[30, 12].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 12); break;

                        case (int)50: GridProperties[1, 13].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 13); break;
                        case (int)51: GridProperties[29, 13].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 13); break;

                        case (int)52: GridProperties[1, 14].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 14); break;
                        case (int)53: GridProperties[30, 14].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 14); break;

                        case (int)54: GridProperties[1, 15].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 15); break;
                        // Index 55 works out as 3 + (55 - 30) / 2 = 3 + 12, so row 15. The index
                        // is odd, so it is the right side, and row 15 is odd, so the column is 29.
                        // The result is (29,15), the twelfth ring's right tip in the move list.
                        // Its partner, index 54, gave the left tip (1,15).
                        case (int)55: GridProperties[29, 15].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 15); break;

                        case (int)56: GridProperties[1, 16].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 16); break;
                        case (int)57: GridProperties[30, 16].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 16); break;

                        case (int)58: GridProperties[1, 17].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 17); break;
                        case (int)59: GridProperties[29, 17].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 17); break;

                        case (int)60: GridProperties[1, 18].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 18); break;
                        case (int)61: GridProperties[30, 18].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 18); break;

                        case (int)62: GridProperties[1, 19].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 19); break;
                        case (int)63: GridProperties[29, 19].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 19); break;

                        case (int)64: GridProperties[1, 20].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 20); break;
                        case (int)65: GridProperties[30, 20].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 20); break;

                        case (int)66: GridProperties[1, 21].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 21); break;
                        case (int)67: GridProperties[29, 21].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 21); break;

                        case (int)68: GridProperties[1, 22].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 22); break;
                        case (int)69: GridProperties[30, 22].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 22); break;

                        case (int)70: GridProperties[1, 23].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 23); break;
                        case (int)71: GridProperties[29, 23].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 23); break;

                        case (int)72: GridProperties[1, 24].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 24); break;
                        case (int)73: GridProperties[30, 24].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 24); break;

                        case (int)74: GridProperties[1, 25].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 25); break;
                        case (int)75: GridProperties[29, 25].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 25); break;

                        case (int)76: GridProperties[1, 26].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 26); break;
                        case (int)77: GridProperties[30, 26].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 26); break;

                        case (int)78: GridProperties[1, 27].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 27); break;
                        // Index 79 is the last side cell, (29,27) on odd row 27. Rows 3 to 27 are
                        // 25 rows with two cells each, indices 30 to 79, which is 50 entries. The
                        // next index begins the bottom row.
                        case (int)79: GridProperties[29, 27].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 27); break;
               

                        // Indices 80 to 109 fill row 28 left to right, with column = index - 79.
                        // So index 80 is (1,28) and index 94 is (15,28). Row 28 is even and
                        // therefore runs to column 30, like row 2.
                        case (int)80: GridProperties[1, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(1, 28); break;
                        case (int)81: GridProperties[2, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(2, 28); break;
                        case (int)82: GridProperties[3, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(3, 28); break;
                        case (int)83: GridProperties[4, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(4, 28); break;
                        case (int)84: GridProperties[5, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(5, 28); break;
                        case (int)85: GridProperties[6, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(6, 28); break;
                        case (int)86: GridProperties[7, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(7, 28); break;
                        case (int)87: GridProperties[8, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(8, 28); break;
                        case (int)88: GridProperties[9, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(9, 28); break;
                        case (int)89: GridProperties[10, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(10, 28); break;
                        case (int)90: GridProperties[11, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(11, 28); break;
                        case (int)91: GridProperties[12, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(12, 28); break;
                        case (int)92: GridProperties[13, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(13, 28); break;
                        case (int)93: GridProperties[14, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(14, 28); break;
                        case (int)94: GridProperties[15, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(15, 28); break;
                        case (int)95: GridProperties[16, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(16, 28); break;
                        case (int)96: GridProperties[17, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(17, 28); break;
                        case (int)97: GridProperties[18, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(18, 28); break;
                        case (int)98: GridProperties[19, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(19, 28); break;
                        case (int)99: GridProperties[20, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(20, 28); break;
                        case (int)100: GridProperties[21, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(21, 28); break;
                        case (int)101: GridProperties[22, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(22, 28); break;
                        case (int)102: GridProperties[23, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(23, 28); break;
                        case (int)103: GridProperties[24, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(24, 28); break;
                        case (int)104: GridProperties[25, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(25, 28); break;
                        case (int)105: GridProperties[26, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(26, 28); break;
                        case (int)106: GridProperties[27, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(27, 28); break;
                        case (int)107: GridProperties[28, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(28, 28); break;
                        case (int)108: GridProperties[29, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(29, 28); break;
                        // Index 109 is (30,28), the last case. If grid.Color has more than 110
                        // entries, the loop still runs for the extra indices, but no case matches
                        // them, so they change nothing. With exactly 110 entries, every border
                        // cell is rewritten.
                        case (int)109: GridProperties[30, 28].Color = (Properties.BubbleColor)grid.Color[y]; CreateEndlessBubble(30, 28); break;
                    }
                }
            }
            // The closing forced collection runs on both paths: after the refill in non-puzzle
            // games, and straight after the move list in puzzle games. Like the opening one, it is
            // a full blocking collection and leaves grid state untouched.
            GC.Collect();

        }

    }

    #endregion
 
}
