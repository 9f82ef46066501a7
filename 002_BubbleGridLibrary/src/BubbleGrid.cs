/*
 * Plain data holder with a Color array and two bumper flags, all left to callers to set.
 */
namespace BubbleGridLibrary {
    public class BubbleGrid {
        public int[] Color;
        public bool LeftRightBumper;
        public bool TopBottomBumper;
        public BubbleGrid() {

        }

    }
}
