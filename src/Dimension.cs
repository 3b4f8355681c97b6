/*
 * Holds a pixel size as a serializable pair whose text form joins width and height with an x, such
 * as 1920x1080.
 */
namespace Assets.Scripts.Serialization
{
    /// <summary>
    /// A width and height in pixels.
    /// </summary>
    [System.Serializable]
    public struct Dimension
    {
        public int width;
        public int height;

        public Dimension(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }
}
