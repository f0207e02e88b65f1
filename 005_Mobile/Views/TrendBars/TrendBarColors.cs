/*
 * Holds the rising, falling and line colors of bars for each theme, as two shared palettes picked
 * by For.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Views.TrendBars
{
    public sealed class TrendBarColors
    {
        private static readonly TrendBarColors Dark = new TrendBarColors(
            Color.FromArgb(255, 38, 166, 154), Color.FromArgb(255, 239, 83, 80), Color.FromArgb(255, 100, 181, 246));

        private static readonly TrendBarColors Light = new TrendBarColors(
            Color.FromArgb(255, 0, 150, 136), Color.FromArgb(255, 229, 57, 53), Color.FromArgb(255, 30, 136, 229));

        /// <summary>
        /// Private, so the two static palettes are the only instances.
        /// </summary>
        private TrendBarColors(Color rising, Color falling, Color line)
        {
            Rising = rising;
            Falling = falling;
            Line = line;
        }

        public Color Rising { get; }

        public Color Falling { get; }

        public Color Line { get; }

        /// <summary>
        /// Any theme other than Theme.Dark gets the light palette.
        /// </summary>
        public static TrendBarColors For(Theme theme) => theme == Theme.Dark ? Dark : Light;
    }
}
