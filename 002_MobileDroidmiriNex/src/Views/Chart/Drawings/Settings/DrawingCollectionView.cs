/*
 * Full-screen fragment that lists chart drawings in an expandable recycler view, with each
 * drawing's parameters as child rows and a footer row bound to the whole view model. The recycler
 * gets its template selector and footer holder creator before the binding set is applied. That
 * way, rows created from the bound DrawingCollection already have a layout and holder to use.
 * IsEmpty drives two opposite bindings, so either the list or the hint text is visible, never
 * both.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.WeakSubscription;
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingCollectionView : BaseFullScreenFragment<IDrawingCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_drawing_collection_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IDrawingCollectionViewModel>, IDrawingCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector decides the layout and holder for every row: drawing groups as well as
            // each kind of parameter.
            DecoratedExpandableRecyclerView
                .SetItemTemplateSelector(new DrawingItemTemplateSelector());
            
            // The footer uses a plain MvxRecyclerViewHolder; its content comes from
            // FooterDataContext, which is bound below to the view model itself.
            DecoratedExpandableRecyclerView.SetFooterViewHolderCreator(
                (itemView, context) => new MvxRecyclerViewHolder(itemView, context));

            bindingSet
                .BindExpandableItemsSource(DecoratedExpandableRecyclerView, vm => vm.DrawingCollection)
                .BindProperty(DecoratedExpandableRecyclerView, v => v.FooterDataContext, vm => vm)
                .BindIndexToScroll(DecoratedExpandableRecyclerView, vm => vm.IndexToScroll)

                .BindInvertedVisibility(DecoratedExpandableRecyclerView, vm => vm.IsEmpty)
                .BindVisibility(TooltipText, vm => vm.IsEmpty);
        }

        protected override void Localize(View view)
        {
            TooltipText.Text = MobileStrings.TapPlusbuttonToAddANewDrawingToTheChart;
        }

        /// <summary>
        /// Looked up by id on each access rather than cached, so it can only be used once View
        /// exists, after the fragment layout has been inflated.
        /// </summary>
        DecoratedExpandableRecyclerView DecoratedExpandableRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.decoratedExpandableRecyclerView);

        TextView TooltipText => View.FindViewById<TextView>(Resource.Id.tooltipText);
    }
}
