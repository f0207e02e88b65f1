namespace Mobile.ViewModels.Chart.Extensions
{
    public static class GridIndexExtensions
    {
        /// <summary>Whether a vertical grid line goes through the bar at <paramref name="index"/> when lines are <paramref name="distance"/> bars apart.</summary>
        public static bool IsGridIndex(this int index, int distance)
        {
            return distance <= 1 || index % distance == 0;
        }
    }
}
