/*
 * Binds one news item view model to a list row of three text views: title, time and summary. A tap
 * on the row runs the item's details command. The view lookups are expression-bodied properties,
 * so every read calls FindViewById again on the item view.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.FxStreetNews
{
    public class FxStreetNewsItemViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsTitleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsNewTimeTextView);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsContentTextView);

        public FxStreetNewsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Base bindings are added first, then the text views. The time text comes from the nested
        /// TimeViewModel.Value rather than from a plain property.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(SummaryTextView, vm => vm.Summary);

            bindingSet.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand);
        }
    }
}
