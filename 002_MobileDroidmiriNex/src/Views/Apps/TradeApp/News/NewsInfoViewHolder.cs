/*
 * Hosts a NewsInfoView inside a list row and hands the whole news item view model to it as its
 * data context, so the inner control performs its own bindings.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
    
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsInfoViewHolder : BaseRecyclerViewHolder<INewsInfoViewModel>
    {
        public NewsInfoViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
            // Set once at construction, so every row built by this holder hides the description
            // and the full name.
            NewsInfoView.ShowDescription = false;
            NewsInfoView.ShowFullName = false;
        }

        #region Fields

        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.news_info_view);

        #endregion

        #region Bindings

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<INewsInfoViewModel>, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Binding vm => vm passes the row's view model itself down to the inner view.
            bindingSet.BindDataContext(NewsInfoView, vm => vm);
        }

        #endregion
    }
}
