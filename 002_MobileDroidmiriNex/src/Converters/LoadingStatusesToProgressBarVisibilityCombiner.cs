/*
 * Shows a progress bar while either of two loading flags is set. If one or both flags are true the
 * result is Visible, and only both false gives Gone.
 */
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class LoadingStatusesToProgressBarVisibilityCombiner : MvxValueCombiner<bool, bool, ViewStates>
	{
		public static readonly LoadingStatusesToProgressBarVisibilityCombiner Instance = new LoadingStatusesToProgressBarVisibilityCombiner();

		private LoadingStatusesToProgressBarVisibilityCombiner()
		{
		}

		/// <inheritdoc />
		protected override ViewStates Convert(bool isLoading1, bool isLoading2)
		{
			return isLoading1 || isLoading2
				? ViewStates.Visible
				: ViewStates.Gone;
		}
	}
}
