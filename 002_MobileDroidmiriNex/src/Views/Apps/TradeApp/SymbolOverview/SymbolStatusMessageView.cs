/*
 * Provides a bindable custom view that inflates the symbol status layout and shows its view
 * model's Message in a single text view. It is registered under a fixed Java name so layout XML
 * can declare it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

// ReSharper disable BuiltInTypeReferenceStyle

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
  [Register("ctrader.SymbolStatusMessageView")]
  public class SymbolStatusMessageView : BindableView<SymbolStatusMessageView, ISymbolStatusMessageViewModel>
  {
    /// <summary>
    /// This constructor is for creating the view from code and passes a null attribute set to the
    /// base.
    /// </summary>
    public SymbolStatusMessageView(Context context) : base(context, null)
    {
    }

    /// <summary>
    /// Layout inflation uses this constructor, passing the XML attributes through.
    /// </summary>
    public SymbolStatusMessageView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.symbol_status_message;
    
    private TextView StatusMessageTextView => FindViewById<TextView>(Resource.Id.statusMessageTextView);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolStatusMessageView, ISymbolStatusMessageViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);

      // The text view's content follows Message and updates when the view model raises a change
      // for it.
      bindingSet
        .BindText(
          StatusMessageTextView,
          vm => vm.Message);
    }
  }
}
