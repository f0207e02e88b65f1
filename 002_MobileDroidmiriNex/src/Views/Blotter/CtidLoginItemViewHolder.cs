/*
 * Shows a cTID login notice in the blotter list: title, time, application, device, sign-in time,
 * city, IP address, a button to manage sessions and, when Google Maps is available, a lite-mode
 * map of the login coordinate. The constructor collapses the map area when Maps is unavailable.
 * OnViewStubInflated creates the map view only when Maps is available. CreateBindings binds the
 * coordinate only if that map view exists. OnUpdatePreview writes title and time directly without
 * bindings.
 */
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class CtidLoginItemViewHolder : RecyclerViewHolderWithViewStub<ICtidLoginItemViewModel>
    {
        /// <summary>
        /// Lite-mode map created in OnViewStubInflated; stays null when Maps is unavailable, and
        /// CreateBindings checks for null before binding to it.
        /// </summary>
        private MapView _mapView;

        public CtidLoginItemViewHolder(View view, IMvxAndroidBindingContext context) :
            base(view, context)
        {
            // Without Maps the container is hidden and the item height is fixed at 296 passed
            // through ToPixels, since the map space is no longer used.
            if (!GoogleMapAvailabilityService.IsGoogleMapAvailable())
            {
                MapContainer.Visibility = ViewStates.Gone;
                view.LayoutParameters.Height = (int)296.ToPixels();
            }
        }

        protected override int ViewStubResourceId => Resource.Layout.items_ctid_login;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);

        private FrameLayout MapContainer => FindViewById<FrameLayout>(Resource.Id.mapContainer);

        private TextView ApplicationTitleTextView =>
            FindViewById<TextView>(Resource.Id.applicationTitleTextView);

        private TextView ApplicationValueTextView =>
            FindViewById<TextView>(Resource.Id.applicationValueTextView);

        private TextView DeviceTitleTextView => FindViewById<TextView>(Resource.Id.deviceTitleTextView);

        private TextView DeviceValueTextView => FindViewById<TextView>(Resource.Id.deviceValueTextView);

        private TextView SignInTimeTitleTextView =>
            FindViewById<TextView>(Resource.Id.signInTimeTitleTextView);

        private TextView SignInTimeValueTextView =>
            FindViewById<TextView>(Resource.Id.signInTimeValueTextView);

        private TextView LocationTitleTextView =>
            FindViewById<TextView>(Resource.Id.locationTitleTextView);

        private TextView LocationValueTextView =>
            FindViewById<TextView>(Resource.Id.locationValueTextView);

        private TextView IpAddressTitleTextView =>
            FindViewById<TextView>(Resource.Id.ipAddressTitleTextView);

        private TextView IpAddressValueTextView =>
            FindViewById<TextView>(Resource.Id.ipAddressValueTextView);

        private Button ManageSessionsButton => FindViewById<Button>(Resource.Id.manageSessionsButton);

        protected override void OnUpdatePreview(ICtidLoginItemViewModel viewModel)
        {
            // Writes the values straight into the views once, so the preview shows title and time
            // without a binding set.
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void OnViewStubInflated()
        {
            base.OnViewStubInflated();

            // Checks the same availability test as the constructor, so the map is added only in
            // the layout where the container was left visible.
            if (GoogleMapAvailabilityService.IsGoogleMapAvailable())
            {
                // Lite mode is switched on in the options before the MapView is built, since the
                // options are passed to its constructor.
                var googleMapOptions = new GoogleMapOptions().InvokeLiteMode(true);

                // The map view is created with the item view's context and added to the container
                // by code, not declared in the layout.
                _mapView = new MapView(ItemView.Context, googleMapOptions);

                MapContainer.AddView(_mapView);
            }
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICtidLoginItemViewModel>,
                ICtidLoginItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(ApplicationValueTextView, vm => vm.Application);
            bindingSet.BindText(DeviceValueTextView, vm => vm.Device);
            bindingSet.BindText(SignInTimeValueTextView, vm => vm.SignInTimeViewModel.Value);
            bindingSet.BindText(LocationValueTextView, vm => vm.City);
            bindingSet.BindText(IpAddressValueTextView, vm => vm.IpAddress);

            bindingSet.BindClickAndEnability(ManageSessionsButton, vm => vm.ManageSessionsCommand);

            // Skipped when no map view was created, such as when Maps is unavailable, so the
            // coordinate binding never targets a null view.
            if (_mapView != null)
            {
                bindingSet.BindCoordinate(_mapView, vm => vm.Coordinate);
            }
        }

        protected override void Localize()
        {
            base.Localize();
            // The title captions are plain localized strings; the value fields beside them come
            // from the bindings.
            ApplicationTitleTextView.Text = LocalizedStrings.MobileStrings.Application;
            DeviceTitleTextView.Text = LocalizedStrings.MobileStrings.Device;
            SignInTimeTitleTextView.Text = LocalizedStrings.MobileStrings.SignInTime;
            LocationTitleTextView.Text = LocalizedStrings.MobileStrings.Location;
            IpAddressTitleTextView.Text = LocalizedStrings.MobileStrings.IpAddress;
            ManageSessionsButton.Text = LocalizedStrings.MobileStrings.ManageSessions;
        }
    }
}
