/*
 * Binds a news item view model to a list row that adds an image and a progress bar to the title,
 * time and summary of the plain news row. The image arrives as a byte array on the nested
 * ImageViewModel. That one Image property drives both the image view and the progress bar's
 * visibility. Tapping anywhere on the row runs ShowDetailsCommand.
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
    public class FxStreetNewsItemWithImageViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsWithImageTitleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsWithImageTimeTextView);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.fxStreetNewsWithImageImageView);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.fxStreetNewsWithImageContentTextView);
        /// <summary>
        /// Read only by the visibility binding in CreateBindings; it is never given text or a
        /// value.
        /// </summary>
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.fxStreetNewsWithImageProgressBar);

        public FxStreetNewsItemWithImageViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            // The image view is fed raw bytes, not a resource id, so the picture changes whenever
            // ImageViewModel.Image is replaced.
            bindingSet.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image);
            // The lambda turns the byte array into a bool. Null or a zero-length array gives true,
            // and any loaded bytes give false, so the bar's visibility tracks whether image data
            // has arrived yet.
            bindingSet.BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty());
            bindingSet.BindText(SummaryTextView, vm => vm.Summary);

            bindingSet.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand);
        }
    }
}
