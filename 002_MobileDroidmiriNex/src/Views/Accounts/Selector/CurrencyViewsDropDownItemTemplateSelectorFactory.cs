/*
 * Provides two item views for a currency picker whose data context is the currency name string
 * itself, so every binding path is the identity lambda. CurrencyDropDownItemView renders each
 * entry of the open list with the name and an icon chosen by CurrencyNameToImageIdConverter.
 * CurrencySelectedItemView renders the closed, selected state the same way, and additionally binds
 * the icon's visibility through CurrencyNameToIconVisibilityConverter, so it can hide the icon for
 * some names. Both classes have private constructors and are built only via CreateAndInitialize.
 */
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Accounts.Selector;

public class CurrencyDropDownItemView : BaseListItemView<CurrencyDropDownItemView, string>
{
    /// <summary>
    /// Private so that callers cannot get an instance that skips Initialize.
    /// </summary>
    private CurrencyDropDownItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
    {
    }

    /// <summary>
    /// Construction and Initialize are split; this factory runs both in order and returns the view
    /// ready for binding.
    /// </summary>
    public static CurrencyDropDownItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
    {
        var instance = new CurrencyDropDownItemView(layoutInflaterHolder, dataContext, parent, templateId);
        instance.Initialize();
        return instance;
    }

    /// <summary>
    /// Looked up inside Content, the inflated template, on every access rather than cached.
    /// </summary>
    private Android.Widget.TextView CurrencyNameTextView => Content.FindViewById<Android.Widget.TextView>(Resource.Id.currencyNameTextView);
    private Android.Widget.ImageView CurrencyImageView => Content.FindViewById<Android.Widget.ImageView>(Resource.Id.currencyImageView);

    protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CurrencyDropDownItemView, string> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The image converter maps the name string to a drawable resource id for the icon.
        bindingSet.BindText(CurrencyNameTextView, currencyName => currencyName)
            .BindImageResourceFromId(CurrencyImageView, currencyName => currencyName,
                Converters.CurrencyNameToImageIdConverter.Instance);
    }
}

/// <summary>
/// Same template and bindings as the drop-down item, plus an icon visibility binding driven by the
/// currency name.
/// </summary>
public class CurrencySelectedItemView : BaseListItemView<CurrencySelectedItemView, string>
{
    private CurrencySelectedItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
    {
    }

    public static CurrencySelectedItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
    {
        var instance = new CurrencySelectedItemView(layoutInflaterHolder, dataContext, parent, templateId);
        instance.Initialize();
        return instance;
    }

    private Android.Widget.TextView CurrencyNameTextView => Content.FindViewById<Android.Widget.TextView>(Resource.Id.currencyNameTextView);
    private Android.Widget.ImageView CurrencyImageView => Content.FindViewById<Android.Widget.ImageView>(Resource.Id.currencyImageView);

    protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CurrencySelectedItemView, string> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Unlike the drop-down item, the icon here can be hidden by the visibility converter for a
        // given name.
        bindingSet
            .BindText(CurrencyNameTextView, currencyName => currencyName)
            .BindImageResourceFromId(CurrencyImageView, currencyName => currencyName,
                Converters.CurrencyNameToImageIdConverter.Instance)
            .BindVisibility(CurrencyImageView, currencyName => currencyName,
                Converters.CurrencyNameToIconVisibilityConverter.Instance);
    }
}
