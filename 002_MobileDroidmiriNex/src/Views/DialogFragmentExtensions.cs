/*
 * Expands a dialog fragment's window to match its parent in width and height; does nothing when
 * there is no dialog or window.
 */
using Android.Views;
using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Views
{
	public static class DialogFragmentExtensions
	{
		public static void SetMaxAvailableSize(this DialogFragment self)
		{
			WindowManagerLayoutParams attributes = self.Dialog?.Window?.Attributes;
			if (attributes == null)
				return;

			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.MatchParent;

			// Assigning Attributes back is what applies the changed size to the window.
			if (self.Dialog?.Window?.Attributes != null)
				self.Dialog.Window.Attributes = attributes;
		}
	}
}
