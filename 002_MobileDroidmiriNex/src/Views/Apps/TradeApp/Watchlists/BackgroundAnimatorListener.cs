/*
 * Swaps a TextView between two pairs of text appearance and background resources as an animation
 * runs. The animated pair is applied when the animator starts, and the normal pair is put back
 * when it ends or is cancelled.
 */
using Android.Animation;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public class BackgroundAnimatorListener : AnimatorListenerAdapter
	{
		public BackgroundAnimatorListener(TextView textView, int normalFontId, int normalBackgroundId, int animatedFontId, int animatedBackgroundId)
		{
			_textView = textView;
			_normalFontId = normalFontId;
			_normalBackgroundId = normalBackgroundId;
			_animatedFontId = animatedFontId;
			_animatedBackgroundId = animatedBackgroundId;
		}

		/// <summary>
		/// The animated look is applied before the base handler runs, so it is in place from the
		/// first frame.
		/// </summary>
		public override void OnAnimationStart(Animator animation)
		{
			SetAnimatedTheme();
			base.OnAnimationStart(animation);
		}

		public override void OnAnimationEnd(Animator animation)
		{
			ResetThemeToNormalState();
			base.OnAnimationEnd(animation);
		}

		/// <summary>
		/// Cancel also restores the normal pair, so a cancelled animation does not leave the
		/// animated look on the view.
		/// </summary>
		public override void OnAnimationCancel(Animator animation)
		{
			ResetThemeToNormalState();
			base.OnAnimationCancel(animation);
		}

		#region Methods

		private void SetAnimatedTheme()
		{
			_textView.SetTextAppearanceCompat(_textView.Context, _animatedFontId);
			_textView.SetBackgroundResource(_animatedBackgroundId);
		}

		private void ResetThemeToNormalState()
		{
			_textView.SetTextAppearanceCompat(_textView.Context, _normalFontId);
			_textView.SetBackgroundResource(_normalBackgroundId);
		}

		#endregion

		#region Fields

		private readonly TextView _textView;
		private readonly int _normalFontId;
		private readonly int _normalBackgroundId;
		private readonly int _animatedFontId;
		private readonly int _animatedBackgroundId;

		#endregion
	}
}
