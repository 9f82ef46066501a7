/*
 * Holds only a public Color array, which the empty constructor leaves null.
 */
namespace BubbleGridLibrary {
    public class BubbleGridAddition {
        public int[] Color;
        public BubbleGridAddition() {

        }
    }
}
