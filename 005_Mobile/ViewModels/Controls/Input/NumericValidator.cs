namespace Mobile.ViewModels.Controls.Input
{
    /// <summary>
    /// Accepts text being typed as a non-negative decimal: digits with at most one '.' or ',' and no more
    /// digits after it than the provider allows. Empty text is accepted.
    /// </summary>
    public sealed class NumericValidator
    {
        private readonly INumericValidatorParametersProvider _parameters;

        public NumericValidator(INumericValidatorParametersProvider parameters)
        {
            _parameters = parameters;
        }

        public bool Validate(string text)
        {
            int separatorIndex = -1;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '.' || c == ',')
                {
                    if (separatorIndex >= 0 || _parameters.MaxDigitsAfterDot == 0)
                    {
                        return false;
                    }

                    separatorIndex = i;
                }
                else if (c < '0' || c > '9')
                {
                    return false;
                }
            }

            return separatorIndex < 0 || text.Length - separatorIndex - 1 <= _parameters.MaxDigitsAfterDot;
        }
    }
}
