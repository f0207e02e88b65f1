namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizerFactory
    {
        ISinglePointerScrollGestureRecognizer Create(IView view);

        /// <summary>Like <see cref="Create"/>, with at most one scroll event a frame.</summary>
        ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view);
    }
}
