/*
 * Places a price line at the y pixel that the panel's YTransformation gives for Price. The
 * position is recomputed whenever the panel context is replaced, the price transformation changes,
 * or the price itself changes. Each of those paths goes through UpdatePriceInPixel into
 * SetPositionY.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Attributes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    [Register("ctrader.PriceLineView")]
    public class PriceLineView : PixelPriceLineView, IPriceTransformationChangedListener
	{
        public PriceLineView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        private IPanelContext _panelContext;

        [MvxSetToNullAfterBinding]
        public override IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                // Swaps the subscription from the old panel context to the new one, so only the
                // current context moves this line.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                UpdatePriceInPixel();
            }
        }

        public void OnYTransformationChanged() => UpdatePriceInPixel();

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            SetPositionY(priceInPixel);
        }

        protected override void OnPriceChanged()
        {
            base.OnPriceChanged();
            UpdatePriceInPixel();
        }

        private float GetPriceInPixel()
        {
            var yTransformation = PanelContext?.YTransformation;

            // When there is no transformation or no price, -1 is returned and passed to
            // SetPositionY unchanged.
            if (yTransformation == null || !Price.HasValue)
                return -1;

            return (float) yTransformation.GetPixelByPrice(Price.Value);
        }
    }
}
