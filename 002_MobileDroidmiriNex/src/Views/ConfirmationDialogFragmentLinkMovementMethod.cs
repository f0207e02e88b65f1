/*
 * Touch handling for text with link spans. On Down and Up over a URL span it consumes the event,
 * and on Up it opens the link in a matching activity. When no activity can handle it, the URL is
 * copied to the clipboard and a toast reports it. Other touches go to the standard Touch handling.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Extensions;
using System;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ConfirmationDialogFragmentLinkMovementMethod : BaseMovementMethod
	{
		public override bool OnTouchEvent(TextView textView, ISpannable spannable, MotionEvent motionEvent)
		{
			var action = motionEvent?.Action;
			// Move and other actions, including a null event, fall through to Touch so scrolling
			// still works.
			if (action != MotionEventActions.Up && action != MotionEventActions.Down)
				return Touch.OnTouchEvent(textView, spannable, motionEvent);

			var urlSpan = GetUrlSpan(textView, spannable, motionEvent);
			if (urlSpan == null)
			{
				Touch.OnTouchEvent(textView, spannable, motionEvent);
				// With no link under the finger, Touch still handles the event but false is
				// returned.
				return false;
			}

			HandleUrlSpan(textView, spannable, action, urlSpan);

			return true;
		}

		private static URLSpan GetUrlSpan(TextView textView, ISpanned spanned, MotionEvent motionEvent)
		{
			int offset = textView.GetOffset(motionEvent);
			var spans = spanned?.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(ClickableSpan)));
			if (spans == null || spans.Length == 0)
				return null;
			// Only the first clickable span at the offset counts; if it is not a URLSpan, null is
			// returned and the touch is treated as no link.
			return spans[0] as URLSpan;
		}

		private static void HandleUrlSpan(View view, ISpannable _, MotionEventActions? motionEventActions, URLSpan urlSpan)
		{
			// Down is consumed without action, so the link fires once, on Up.
			if (motionEventActions != MotionEventActions.Up || view == null)
				return;

			Intent intent = new Intent(Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(urlSpan.URL));

			if (view.Context?.PackageManager != null && intent.ResolveActivityInfo(view.Context?.PackageManager, 0) != null)
			{
				view.Context?.StartActivity(intent);
			}
			else
			{
				// The "mailto:" prefix is stripped, so only the address is copied and shown in the
				// toast.
				var url = urlSpan.URL?.Replace("mailto:", "");
				var copyTextToClipboardService = global::Core.Framework.Extension.Application.Resolver.Instance.Resolve<ICopyTextToClipboardService>();
				copyTextToClipboardService.CopyToClipboard(url);
				global::Android.Widget.Toast.MakeText(view.Context, string.Format(MobileStrings._0_WasCopiedToClipboard, url), ToastLength.Long)?.Show();
			}
		}
	}
}
