/*
 * An Android input filter that rebuilds the text an edit would produce and rejects the edit when
 * the numeric validator fails on it. The filter itself is the validator's parameter provider and
 * exposes MaxDigitsAfterDot.
 */
using System.Linq;
using Android.Text;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.Input;
using INumericValidatorParametersProvider = Mobile.ViewModels.Controls.Input.INumericValidatorParametersProvider;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecimalInputFilter : Java.Lang.Object, Android.Text.IInputFilter, Mobile.ViewModels.Controls.Input.INumericValidatorParametersProvider
    {
        /// <summary>
        /// Never assigned, so it is null, which tells Android to keep the edit unchanged.
        /// </summary>
        private readonly Java.Lang.ICharSequence _acceptEditValue;
        /// <summary>
        /// An empty replacement discards the typed characters.
        /// </summary>
        private readonly Java.Lang.ICharSequence _declineEditValue = new Java.Lang.String(string.Empty);
        private readonly NumericValidator _numericValidator;
        public int MaxDigitsAfterDot { get; set; }

        public DecimalInputFilter(int maxDigitsAfterDot = 2)
        {
            MaxDigitsAfterDot = maxDigitsAfterDot;
            _numericValidator = new NumericValidator(this);
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dStart, int dEnd)
        {
            // An empty source range means characters are only removed, and that is accepted
            // without validation.
            if (IsDeletion(start, end))
            {
                return _acceptEditValue;
            }

            var insertedSymbols = source.Skip(start).Take(end - start);
            var destFromStart = dest.Take(dStart);
            var destFromEnd = dest.Skip(dEnd).Take(dest.Length() - dEnd);
            // Example: dest "12.3" with "4" typed at the end (dStart = dEnd = 4) gives "12.34",
            // and that string is what gets validated.
            var withInsertedSymbols = destFromStart.Concat(insertedSymbols).Concat(destFromEnd).JoinToString("");
            if (!_numericValidator.Validate(withInsertedSymbols))
            {
                return _declineEditValue;
            }

            return _acceptEditValue;
        }


        private static bool IsDeletion(int start, int end)
        {
            return start == end;
        }
    }
}
