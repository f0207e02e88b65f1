using Core.Framework.Extension.System;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// One line of the memory report: what is counted, its value and its change since the last report.
    /// </summary>
    public sealed class MemoryReportRowViewModel
    {
        public static readonly Color GrowthColor = Color.FromArgb(255, 220, 50, 50);
        public static readonly Color SteadyColor = Color.FromArgb(255, 60, 160, 60);

        public MemoryReportRowViewModel(string title, string value1, string value2, Color color)
        {
            Title = title;
            Value1 = value1;
            Value2 = value2;
            Color = color;
        }

        public string Title { get; }

        public string Value1 { get; }

        public string Value2 { get; }

        public Color Color { get; }

        public override string ToString() => $"{Title}\t{Value1}\t{Value2}";
    }
}
