/*
 * A trade button with a selected state that takes its colors from trade side instead of trend
 * direction. Clicking it while it is enabled selects it, and the click never deselects it, so
 * clearing the selection is up to code that sets IsSelected. A change to IsSelected first redraws
 * the button and then raises IsSelectedChanged.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.Content;
    using Android.Util;
    using Common.Domain.Traders;
    using Converters;
    using System;

    public abstract class SelectableTradeButton : TradeButton
    {
        private bool _isSelected;

        protected SelectableTradeButton(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
            _isSelected = false;
        }

        protected override bool SupportDisabledState => false;

        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                // Setting the current value again neither redraws the button nor raises
                // IsSelectedChanged.
                if (IsSelected.Equals(value))
                    return;

                _isSelected = value;
                OnIsSelectedChanged();
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsSelectedChanged;

        private void OnIsSelectedChanged()
        {
            UpdateInternalButton();
        }

        protected override void UpdateInternalButton()
        {
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);

            // Full text color is used when the button is selected or enabled, so a selected button
            // still looks active while disabled.
            SetTextViewsTheme(
                TradeSideToTextColorConverter.ConvertStatic(
                    TradeSide,
                    IsSelected || Enabled));

            // Selected buttons get the full border for their side; unselected ones get the
            // semi-transparent border.
            ColoredFrame.SetBackgroundResource(IsSelected ?
                TradeSideToBorderDrawableConverter.Convert(TradeSide, true)
                : TradeSideToSemiTransparentBorderDrawableConverter.Convert(TradeSide));
        }

        protected override void OnClick(object sender, EventArgs e)
        {
            // Unlike the base handler, this does not call PerformClick, so a click only changes
            // selection.
            if (!Enabled)
                return;

            IsSelected = true;
        }
    }
}
