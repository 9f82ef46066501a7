/*
 * Holds one public array of 1023 integer color values, each starting at zero.
 */
namespace StarterGame2D
{
    public class BubbleGrid
    {
        public int[] Color = new int[1023];
    }
}
