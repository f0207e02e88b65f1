/*
 * A notification panel inflated from view_notification_panel. It hides itself when the view model
 * is not visible, lists the notifications in a recycler that picks row layouts per item type, and
 * shows a state icon chosen by converting the view model's State into a drawable id.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Notifications;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	/// <summary>
	/// The Register attribute gives the class this Java name, which layout XML can reference to
	/// inflate the panel.
	/// </summary>
	[Register("ctrader.NotificationPanelView")]
	public class NotificationPanelView : BindableConstraintView<NotificationPanelView, INotificationPanelViewModel>
	{	
		public NotificationPanelView(Context context, IAttributeSet attrs) 
			: base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.view_notification_panel;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<NotificationPanelView, INotificationPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The panel itself is bound to IsVisible, with ViewStates.Gone passed as the extra
			// argument to BindVisibility.
			bindingSet.BindVisibility(this, vm => vm.IsVisible, ViewStates.Gone);
			
			var recyclerView = FindViewById<DecoratedRecyclerViewWithoutAnimator>(Resource.Id.notificationPanelRecyclerView);

			// The template selector is attached before ItemsSource is bound, so the first items to
			// arrive already have view types and holders to map to.
			recyclerView.SetItemTemplateSelector(new NotificationItemTemplateSelector());
			bindingSet.BindProperty(recyclerView, v => v.ItemsSource, (INotificationPanelViewModel vm) => vm.Notifications);

			var notificationStateIcon = FindViewById<ImageView>(Resource.Id.notificationStateIcon);
			// NotificationStateToImageIdConverter turns the State value into a drawable resource
			// id for the icon.
			bindingSet.BindDrawableId(notificationStateIcon, vm => vm.State, NotificationStateToImageIdConverter.Instance);
        }
    }
}
