/*
 * Shows the asset settings tab as a recycler list bound to the view model's Assets, with each row
 * built as an AssetClassSettingsRecyclerViewHolder.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Settings.AssetsSettings;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetsSettingsTabView : TabFragment<AssetsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.AssetsSettingsTabView;

        private DecoratedRecyclerView AssetsList => FindViewById<DecoratedRecyclerView>(Resource.Id.AssetsList);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AssetsSettingsTabViewModel>, AssetsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindItemsSource(AssetsList, vm => vm.Assets);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            // Registers the factory that makes a row holder from each item view and binding
            // context handed to it. This is done after the base layout setup, when the list can be
            // found.
            AssetsList.SetViewHolderCreator((itemView, context) => new AssetClassSettingsRecyclerViewHolder(itemView, context));
        }
    }
}
