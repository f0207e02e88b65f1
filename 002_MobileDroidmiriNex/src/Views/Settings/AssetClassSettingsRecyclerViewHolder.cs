/*
 * Presents one asset class row in a settings list: its name in a text view, and a combo box of
 * allowed trading modes whose selection is bound to the row's view model. The combo box is found
 * and its adapter configured on first access, then cached, so the item-text setup runs only once
 * per holder.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.AssetsSettings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetClassSettingsRecyclerViewHolder : BaseRecyclerViewHolder<AssetClassSettingsViewModel>
    {
        public AssetClassSettingsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Binds the name text, the combo box's items to AllowedTradingModes and its selected value
        /// to SelectedTradingOption. Reading AssetClassOptionComboBox here configures the adapter
        /// before the first binding uses it.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AssetClassSettingsViewModel>, AssetClassSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(NameTextView, vm => vm.Name)
                .BindComboBox(AssetClassOptionComboBox, vm => vm.AllowedTradingModes, vm => vm.SelectedTradingOption);
        }

        private ComboBox AssetClassOptionComboBox
        {
            get
            {
                if (_assetClassOptionComboBox != null)
                {
                    return _assetClassOptionComboBox;
                }

                _assetClassOptionComboBox = FindViewById<ComboBox>(Resource.Id.AssetClassOptionComboBox);
                _assetClassOptionComboBox.Adapter
                    .SetPlainTextItemView<IListOptionViewModelWithValue<AssetClassTradingMode>>(wrapper => wrapper.Title);

                return _assetClassOptionComboBox;
            }
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.NameTextView);

        private ComboBox _assetClassOptionComboBox;
    }
}
