/*
 * Renders one selectable ROI period entry bound to an IRoiPeriodViewModel, showing its title and
 * sending taps to its SelectCommand. The view model's IsSelected flag is pushed through the
 * IsSelected property, whose setter restyles the title. A selected entry gets a subtitle text
 * appearance and the alpha_100 value, and an unselected one gets a body appearance and the
 * alpha_67 value. Both alpha values are read from dimension resources when the view is
 * constructed.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    public class CopyHorizontalStatisticPeriodItemsView : BindableView<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel>
    {
        /// <summary>
        /// Stored selection state; the setter always restyles, even when the new value equals the
        /// old one.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Both alpha levels stay at 0f if the context has no resources, which would leave the
        /// title fully transparent.
        /// </summary>
        private float _nonTransparent;
        private float _twoThirdsTransparent;

        public CopyHorizontalStatisticPeriodItemsView(Context context) : base(context, null)
        {
            ReadTransparencyFromResources(context);
        }

        public CopyHorizontalStatisticPeriodItemsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            ReadTransparencyFromResources(context);
        }

        protected override int LayoutId => Resource.Layout.view_copy_horizontal_statistics_period_item;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnIsSelectedChanged();
            }
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TitleTextView, model => model.Title)
                      .BindProperty(this, nameof(IsSelected), model => model.IsSelected)
                      .BindClickAndEnability(this, model => model.SelectCommand);
        }

        private void ReadTransparencyFromResources(Context context)
        {
            if (context.Resources == null)
            {
                return;
            }

            // One TypedValue is reused for both lookups and disposed at the end of the block;
            // resolveRefs is false, so the dimension value is read as stored.
            using (var value = new TypedValue())
            {
                context.Resources.GetValue(Resource.Dimension.alpha_100, value, false);
                _nonTransparent = value.Float;

                context.Resources.GetValue(Resource.Dimension.alpha_67, value, false);
                _twoThirdsTransparent = value.Float;
            }
        }

        private void OnIsSelectedChanged()
        {
            // With no title view or no context, the flag is still stored but the style is not
            // reapplied until the next assignment.
            if (TitleTextView == null || Context == null)
            {
                return;
            }

            TitleTextView.SetTextAppearanceCompat(Context, IsSelected ? Resource.Style.TextAppearance_CTNG_Subtitle_Medium : Resource.Style.TextAppearance_CTNG_Body_Regular);
            TitleTextView.Alpha = IsSelected ? _nonTransparent : _twoThirdsTransparent;

            // Changing the text appearance can change the text size, so a new layout pass and a
            // redraw are requested.
            RequestLayout();
            Invalidate();
        }
    }
}
