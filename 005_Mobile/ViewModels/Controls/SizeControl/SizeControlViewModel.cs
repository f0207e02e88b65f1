/*
 * Bundles a size's values with its name and description for the size control. The object exposes
 * itself as ISizeViewModel, so views bound through either interface reach the same object.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public sealed class SizeControlViewModel : ViewModelBase, ISizeViewModel, Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription
    {
        /// <summary>
        /// Everything is fixed at construction; the limited-risk flag is false unless it is passed.
        /// </summary>
        public SizeControlViewModel(SizeValuesViewModel sizeValuesViewModel, string sizeName, string sizeKindDescription, bool isLimitedRiskAccount = false)
        {
            SizeValuesViewModel = sizeValuesViewModel;
            SizeName = sizeName;
            SizeKindDescription = sizeKindDescription;
            IsLimitedRiskAccount = isLimitedRiskAccount;
        }

        public ISizeValuesViewModel SizeValuesViewModel { get; }

        public bool IsLimitedRiskAccount { get; }

        /// <summary>
        /// Returns this object, so the description interface leads back to the same values and
        /// flag.
        /// </summary>
        public ISizeViewModel SizeViewModel => this;

        public string SizeName { get; }

        public string SizeKindDescription { get; }
    }
}
