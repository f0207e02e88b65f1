/*
 * Two-way link between a nullable boolean and a drawer layout's open state. The drawer opened and
 * closed events push true or false back to the source. A bound true opens the start-side drawer,
 * false closes drawers, and null leaves the drawer as it is.
 */
using Android.Runtime;
using AndroidX.DrawerLayout.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class DrawerLayoutVisibilityBinding : MvxAndroidTargetBinding<DrawerLayout, bool?>
    {
        public DrawerLayoutVisibilityBinding(DrawerLayout target) : base(target)
        {
            target.DrawerOpened += OnDrawerOpened;
            target.DrawerClosed += OnDrawerClosed;
        }

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs drawerClosedEventArgs)
        {
            FireValueChanged(false);
        }

        private void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs drawerOpenedEventArgs)
        {
            FireValueChanged(true);
        }

        protected override void SetValueImpl(DrawerLayout sideMenu, bool? value)
        {
            if (value == null)
            {
                return;
            }

            if (value.Value)
            {
                sideMenu.OpenDrawer((int)Android.Views.GravityFlags.Start);
            }
            else
            {
                // Closes every open drawer, not only the start-side one.
                sideMenu.CloseDrawers();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Target is read once and checked for null before the handlers are removed.
                DrawerLayout target = Target;
                if (target != null)
                {
                    target.DrawerOpened -= OnDrawerOpened;
                    target.DrawerClosed -= OnDrawerClosed;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
