/*
 * Holds a tile's caption text and image URL, both fixed at construction because the setters are
 * private.
 */
namespace JalnoFen.Common.BaseClasses
{
    public class TileData
    {
        public string Text { get; private set; }
        public string ImageUrl { get; private set; }

        public TileData(string text, string imageUrl)
        {
            Text = text;
            ImageUrl = imageUrl;
        }
    }
}
