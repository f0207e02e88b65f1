/*
 * Combines two bound booleans into a view state, giving the stored true state only when both are
 * true. The only exposed instance maps true to Visible and false to Gone.
 */
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BooleanAndVisibilityCombiner : MvxValueCombiner<bool, bool, ViewStates>
	{
		public static readonly BooleanAndVisibilityCombiner TrueToVisibleFalseToGone = new BooleanAndVisibilityCombiner(ViewStates.Visible, ViewStates.Gone);

		/// <summary>
		/// These two states are set once by the private constructor.
		/// </summary>
		private readonly ViewStates _trueValue;
		private readonly ViewStates _falseValue;

		private BooleanAndVisibilityCombiner(ViewStates trueValue, ViewStates falseValue)
		{
			_trueValue = trueValue;
			_falseValue = falseValue;
		}

		protected override ViewStates Convert(bool first, bool second)
		{
			var condition = first && second;

			return condition ? _trueValue : _falseValue;
		}
	}
}
