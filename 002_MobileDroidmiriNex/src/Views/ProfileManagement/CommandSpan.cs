/*
 * Clickable text span that runs its assigned command when tapped; if Command is null, a tap does
 * nothing.
 */
using Android.Text.Style;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class CommandSpan : ClickableSpan
	{
		/// <summary>
		/// Handle constructor that the Android runtime uses to wrap an existing Java span.
		/// </summary>
		[UsedImplicitly]
		public CommandSpan(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) {	}			

		public CommandSpan() { }

		public IMobileCommand Command { get; set; }

		public override void OnClick(View widget)
		{
			Command?.Execute();
		}		
	}
}
