namespace Mobile.ViewModels.Chart.Settings.Period
{
    internal static class PeriodValues
    {
        /// <summary>m1 … m45, h1 … h12, D1, W1, M1 in minutes.</summary>
        public static readonly int[] TimeFrameMinutes = { 1, 2, 3, 4, 5, 10, 15, 30, 45, 60, 120, 180, 240, 360, 720, 1440, 10080, 43200 };

        /// <summary>Renko brick and range bar sizes in pips.</summary>
        public static readonly int[] Pips = { 1, 2, 3, 4, 5, 10, 15, 20, 25, 30, 50, 100 };
    }
}
