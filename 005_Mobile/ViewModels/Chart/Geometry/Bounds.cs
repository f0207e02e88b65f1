namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// A rectangle on the chart in pixels: left and top edge, width and height.
    /// </summary>
    public readonly struct Bounds
    {
        public static readonly Bounds Empty = new Bounds(0, 0, 0, 0);

        private Bounds(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; }

        public double Top { get; }

        public double Width { get; }

        public double Height { get; }

        public static Bounds CreateByCoordinateAndSize(double left, double top, double width, double height)
        {
            return new Bounds(left, top, width, height);
        }
    }
}
