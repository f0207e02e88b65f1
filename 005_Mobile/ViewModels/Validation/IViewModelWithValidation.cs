namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A view model whose properties can carry a validation message.
    /// </summary>
    public interface IViewModelWithValidation
    {
        ValidationErrors Errors { get; }
    }
}
