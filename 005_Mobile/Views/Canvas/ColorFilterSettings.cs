using Core.Framework.Extension.System;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// A colour filter applied to images drawn with a paint; the default value means no filter.
    /// </summary>
    public readonly record struct ColorFilterSettings(Color Color, PorterDuffMode Mode);
}
