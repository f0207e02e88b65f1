/*
 * Immutable label placement: the text, its measured width and its vertical pixel position, set
 * once in the constructor.
 */
namespace Mobile.Views.Canvas
{
    public readonly struct LabelInfo
    {
        public LabelInfo(string text, float textWidth, float positionY)
        {
            Text = text;
            TextWidth = textWidth;
            PositionY = positionY;
        }

        public string Text { get; }

        public float TextWidth { get; }

        public float PositionY { get; }
    }
}
