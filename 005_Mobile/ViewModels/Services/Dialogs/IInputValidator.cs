namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IInputValidator
    {
        /// <summary>Null when the value is valid.</summary>
        string GetErrorMessage(string value);
    }
}
