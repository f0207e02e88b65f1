/*
 * Combines a title, two LazyNumericControl inputs and a two-thumb slider in one layout, bound
 * through the BindableView base to an IRangeViewModel. The lower input and the slider's From both
 * bind to the view model's From, and the upper input and the slider's To both bind to To, so
 * inputs and slider stay in step only through the view model. The slider's limits come from the
 * view model's MinValue and MaxValue.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Application;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Controls.RangeSlider;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.MaterialRangeSlider")]
	public class MaterialRangeSlider : BindableView<MaterialRangeSlider, IRangeViewModel>
	{
		private ILtrControlsGravityService _ltrControlsGravityService;

		[UsedImplicitly]
		public MaterialRangeSlider(Context context) : base(context, null)
		{
		}

		[UsedImplicitly]
		public MaterialRangeSlider(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.MaterialRangeSliderLayout;

		/// <summary>
		/// Title text; copied to the title view only in Localize, so later changes show only after
		/// the next Localize.
		/// </summary>
		public string Text { get; set; }

		private ILtrControlsGravityService GravityService =>
			_ltrControlsGravityService ?? (_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>());

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			// Aligns the upper input's text to the gravity service's end; the null-conditional
			// skips this when the layout has no such control.
			UpperNumericControl?.SetTextHorizontalGravity(GravityService.GravityEnd);
		}

		protected override void Localize()
		{
			base.Localize();
			TitleTextView.Text = Text;
		}

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<MaterialRangeSlider, IRangeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet
				.BindProperty(
					LowerNumericControl,
					v => v.Value,
					vm => vm.From)
				.BindProperty(
					UpperNumericControl,
					v => v.Value,
					vm => vm.To)
				.BindProperty(
					SliderWithTwoThumbs,
					v => v.From,
					vm => vm.From)
				.BindProperty(
					SliderWithTwoThumbs,
					v => v.To,
					vm => vm.To)
				.BindProperty(
					SliderWithTwoThumbs,
					v => v.MinValue,
					vm => vm.MinValue)
				.BindProperty(
					SliderWithTwoThumbs,
					v => v.MaxValue,
					vm => vm.MaxValue);
		}

		/// <summary>
		/// Children are looked up on every access.
		/// </summary>
		private TextView TitleTextView =>
			FindViewById<TextView>(Resource.Id.TitleTextView);

		private LazyNumericControl LowerNumericControl =>
			FindViewById<LazyNumericControl>(Resource.Id.LowerNumericControl);

		private LazyNumericControl UpperNumericControl =>
			FindViewById<LazyNumericControl>(Resource.Id.UpperNumericControl);

		private SliderWithTwoThumbs SliderWithTwoThumbs =>
			FindViewById<SliderWithTwoThumbs>(Resource.Id.Slider);
	}
}
