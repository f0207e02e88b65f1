/*
 * Two-way binding between a bottom navigation view's selected item and an AppKind. A bound AppKind
 * is mapped to a menu item id and selected. A user's selection is mapped back to an AppKind and
 * pushed to the source. Dispose removes the selection handler if the target still exists.
 */
using Android.Runtime;
using Common.Domain.Services.App;
using Google.Android.Material.BottomNavigation;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class NavigationItemSelectedTargetBinding : MvxAndroidTargetBinding<BottomNavigationView, AppKind>
    {
        public NavigationItemSelectedTargetBinding(BottomNavigationView target) : base(target)
        {
            target.NavigationItemSelected += OnNavigationItemSelected;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(BottomNavigationView target, AppKind appKind)
        {
            int menuItemId = appKind.ToMenuItemId();
            // Setting SelectedItemId behaves like a tap and can raise NavigationItemSelected,
            // which feeds the same value back to the source.
            target.SelectedItemId = menuItemId;
        }

        private void OnNavigationItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            AppKind newValue = e.Item.ItemId.MenuItemIdToAppKind();
            FireValueChanged(newValue);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                BottomNavigationView target = Target;
                if (target != null)
                {
                    target.NavigationItemSelected -= OnNavigationItemSelected;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
