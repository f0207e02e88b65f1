/*
 * Maps the shared canvas ShaderTileMode enum to Android's Shader.TileMode by matching names:
 * Clamp, Mirror and Repeat.
 */
using System;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ShaderTileModeExtensions
    {
        public static Shader.TileMode ToAndroidMode(this global::Mobile.Views.Canvas.ShaderTileMode shaderTileMode)
        {
            // Any other value throws ArgumentOutOfRangeException with the value attached; global::
            // keeps the shared enum apart from Android's Shader.TileMode.
            return shaderTileMode switch
            {
                global::Mobile.Views.Canvas.ShaderTileMode.Clamp => Shader.TileMode.Clamp,
                global::Mobile.Views.Canvas.ShaderTileMode.Mirror => Shader.TileMode.Mirror,
                global::Mobile.Views.Canvas.ShaderTileMode.Repeat => Shader.TileMode.Repeat,
                _ => throw new ArgumentOutOfRangeException(nameof(shaderTileMode), shaderTileMode, null),
            };
        }
    }
}
