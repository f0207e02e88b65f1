namespace Common.Domain.Drawings.Selection
{
    /// <summary>
    /// The part of a drawing that is selected; Nothing when none is.
    /// </summary>
    public abstract class SelectedShape
    {
        public static readonly SelectedShape Nothing = new NothingSelectedShape();

        private sealed class NothingSelectedShape : SelectedShape
        {
        }
    }
}
