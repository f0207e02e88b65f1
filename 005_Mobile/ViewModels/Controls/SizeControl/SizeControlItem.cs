namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// A size offered in the size control's list; disabled when the account may not trade it.
    /// </summary>
    public sealed class SizeControlItem
    {
        public SizeControlItem(decimal displayValue, bool isDisabled)
        {
            DisplayValue = displayValue;
            IsDisabled = isDisabled;
        }

        public decimal DisplayValue { get; }

        public bool IsDisabled { get; }

        public override string ToString()
        {
            return DisplayValue.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
