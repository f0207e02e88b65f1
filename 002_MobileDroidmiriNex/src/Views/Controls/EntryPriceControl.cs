/*
 * Android view for editing an order's entry price against an IEntryPriceViewModel. It holds a
 * stepping numeric price editor, a read-only distance figure, and a combo box of trigger methods
 * inside a container that can be hidden. Prebind copies the current view-model values straight
 * into the widgets, and CreateBindings then keeps them in sync. Localize fills the static labels.
 * Child views are looked up by id on every access, so they are null until the layout is inflated.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Converters;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Common.Domain.Application;
using AndroidX.ConstraintLayout.Widget;
using Mobile.ViewModels.Controls.ListOption;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Common.Domain.Symbols;
using Mobile.ViewModels.Controls.SymbolSelector;
using Common.Domain.Symbols.SymbolStatus;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.EntryPriceControl")]
    public sealed class EntryPriceControl : BindableView<EntryPriceControl, IEntryPriceViewModel>
    {
        /// <summary>
        /// Backing value for ShowTriggerSide, kept so it can be applied again once the layout
        /// exists.
        /// </summary>
        private bool _showTriggerSide;


        public EntryPriceControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }


        public override InflatePriority InflatePriority => InflatePriority.Large;


        public bool ShowTriggerSide
        {
            get => _showTriggerSide;
            // If this is set before the layout is inflated, only the value is stored, because
            // UpdateTriggerSideVisibility skips a missing container; OnLayoutReady applies it
            // later.
            set
            {
                _showTriggerSide = value;
                UpdateTriggerSideVisibility();
            }
        }

        protected override int LayoutId => Resource.Layout.EntryPrice_Control;


        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            UpdateTriggerSideVisibility();
        }

        /// <summary>
        /// This method and the HasTriggerSide visibility binding both write the same container's
        /// Visibility, so whichever runs last decides whether the trigger section is shown.
        /// </summary>
        private void UpdateTriggerSideVisibility()
        {
            if (TriggerSideContainer != null)
            {
                TriggerSideContainer.Visibility = ShowTriggerSide.ToViewState();
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<EntryPriceControl, IEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The distance passes through the decimal-to-string converter and shows "-" as the
            // fallback text when its value cannot be resolved.
            bindingSet
                .BindText(DistanceValueTextView, (IEntryPriceViewModel vm) => vm.Distance.Value, DecimalToStringConverter.Instance, null, "-");

            // The price is validated with PipSize as an extra argument, and the numeric control's
            // DefaultValue follows DefaultPrice.
            bindingSet
                .BindWithValidation(PriceNumericControl, vm => vm.Price, null, vm => vm.PipSize)
                .BindProperty(PriceNumericControl, v => v.DefaultValue, (IEntryPriceViewModel vm) => vm.DefaultPrice);

            bindingSet
                .BindComboBox(TriggerSidesComboBox, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod);

            bindingSet
                .BindVisibility(TriggerSideContainer, vm => vm.HasTriggerSide, TrueToVisibleFalseToGoneConverter.Instance, null, null);
        }

        protected override void Localize()
        {
            base.Localize();

            LeftHeaderTextView.Text = MobileStrings.EntryPrice;
            TriggerSideHeaderTextView.Text = MobileStrings.TriggerSide;
            DistanceTextView.Text = MobileStrings.Distance + ":";
        }

        /// <summary>
        /// Seeds every widget from the view model before the bindings are active, so the first
        /// frame already shows the current state, and then returns BindMode.Start.
        /// </summary>
        public override BindMode Prebind(IEntryPriceViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The step is one pip, so with a pip size of 0.0001 one increment moves 1.1000 to
            // 1.1001. It is set only here and is not bound.
            PriceNumericControl.StepSize = viewModel.PipSize;

            var comboBoxAdapter = TriggerSidesComboBox.Adapter;

            // Combo box rows render each option's Title as plain text, and this is configured
            // before ItemsSource is assigned below.
            comboBoxAdapter.SetPlainTextItemView<IListOptionViewModel>(wrapper => wrapper.Title);

            TriggerSidesComboBox.ItemsSource = viewModel.TriggerMethods;
            TriggerSidesComboBox.SelectedItem = viewModel.SelectedTriggerMethod;

            // Uses Gone rather than Invisible, so a hidden trigger section takes no layout space.
            TriggerSideContainer.Visibility = TrueToVisibleFalseToGoneConverter.Instance.Convert(viewModel.HasTriggerSide, null);

            return BindMode.Start;
        }


        private ComboBox TriggerSidesComboBox => FindViewById<ComboBox>(Resource.Id.EntryPrice_TriggerSides);

        private IncrementableNumericControl PriceNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.EntryPrice_PriceControl);

        private TextView DistanceTextView => FindViewById<TextView>(Resource.Id.EntryPrice_Distance);

        private TextView DistanceValueTextView => FindViewById<TextView>(Resource.Id.EntryPrice_DistanceValue);

        private TextView LeftHeaderTextView => FindViewById<TextView>(Resource.Id.EntryPrice_Left_Label);

        private TextView TriggerSideHeaderTextView => FindViewById<TextView>(Resource.Id.EntryPrice_TriggerSide_Label);

        private View TriggerSideContainer => FindViewById(Resource.Id.EntryPrice_TriggerSideContainer);
    }
}
