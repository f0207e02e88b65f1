namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface IGestureRecognizer
    {
        /// <summary>Stops listening to the view.</summary>
        void Release();
    }
}
