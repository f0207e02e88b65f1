namespace Mobile.Views.Canvas
{
    /// <summary>How a gradient continues past its ends.</summary>
    public enum ShaderTileMode
    {
        Clamp,
        Mirror,
        Repeat
    }
}
