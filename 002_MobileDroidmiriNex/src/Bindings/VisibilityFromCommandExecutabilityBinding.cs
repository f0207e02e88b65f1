using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the view while the bound command can execute; otherwise it is gone.
    /// </summary>
    public class VisibilityFromCommandExecutabilityBinding : EnabilityFromCommandExecutabilityBinding
    {
        public VisibilityFromCommandExecutabilityBinding(View view) : base(view)
        {
        }

        protected override void Update(View view, bool canExecute)
        {
            view.Visibility = canExecute ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
