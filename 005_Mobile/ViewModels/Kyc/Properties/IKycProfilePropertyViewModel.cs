namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfilePropertyViewModel
    {
        /// <summary>Shows the message of an invalid value; false when the value is not acceptable.</summary>
        bool Validate();
    }
}
