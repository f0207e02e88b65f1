namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Spreads a number of points evenly across a width: the first at 0, the last at the right edge.
    /// </summary>
    public sealed class IndexToPixelsTransformation
    {
        private readonly float _step;

        public IndexToPixelsTransformation(float width, int count)
        {
            _step = count > 1 ? width / (count - 1) : 0;
        }

        public float GetPixelByIndex(int index) => index * _step;
    }
}
