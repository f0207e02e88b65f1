using Android.Views;

#nullable enable

namespace Mobile.Droid.miriNex.Extensions
{
	public static class ViewStatesExtensions
	{
		/// <summary>
		/// Converts a <see cref="ViewStates"/> to a boolean. Visible is the only value considered true;
		/// the rest (Invisible & Gone) are false.
		/// </summary>
		public static bool ToBoolean(this ViewStates viewState)
		{
			// Invisible counts as false even though the view still takes up layout space.
			return viewState == ViewStates.Visible;
		}

		/// <summary>
		/// Converts a boolean to a <see cref="ViewStates"/>, with True -> Visible and False -> Gone.
		/// </summary>
		public static ViewStates ToViewState(this bool isVisible)
		{
			// Gone removes the view from layout. Use ToVisibleOrInvisible to keep its space.
			return isVisible ? ViewStates.Visible : ViewStates.Gone;
		}

		/// <summary>
		/// Converts a boolean to a <see cref="ViewStates"/>, with True -> Visible and False -> Invisible.
		/// </summary>
		public static ViewStates ToVisibleOrInvisible(this bool isVisible)
		{
			return isVisible ? ViewStates.Visible : ViewStates.Invisible;
		}

		/// <summary>
		/// Converts a boolean to a <see cref="ViewStates"/>, with True -> Gone and False -> Visible.
		/// </summary>
		public static ViewStates ToInvertedViewState(this bool isGone)
		{
			return isGone ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
