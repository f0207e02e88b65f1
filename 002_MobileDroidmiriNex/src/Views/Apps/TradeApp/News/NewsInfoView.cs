/*
 * Custom bindable view for one news event. CreateBindings ties each text view and the flag image
 * to the view model, and six Show flags decide which parts are visible. Every flag setter and
 * OnLayoutReady call ApplyShowFlags, which does nothing until the layout is inflated, so flags set
 * earlier take effect once the layout is ready.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.News;
using global::MvvmCross.Binding.BindingContext;

/// <summary>
/// One economic news event: its name or full name, time, country flag with currency, and its
/// description, either cut to a few lines or in full. The Show flags pick which parts show.
/// </summary>
[Register("ctrader.NewsInfoView")]
public class NewsInfoView : BindableView<NewsInfoView, INewsInfoViewModel>
{
    /// <summary>
    /// The description shows at most two lines when it is cut short; a full description lifts the
    /// limit to int.MaxValue.
    /// </summary>
    private const int ShortDescriptionMaxLines = 2;

    /// <summary>
    /// By default everything shows except the full description, so a new view shows a two-line
    /// description.
    /// </summary>
    private bool _showDescription = true;
    private bool _showFullDescription;
    private bool _showFullName = true;
    private bool _showTime = true;
    private bool _showName = true;
    private bool _showFlagAndCurrency = true;

    public NewsInfoView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.news_info_view;

    /// <summary>
    /// Each setter stores its value and then reapplies all six flags, so each assignment costs one
    /// full pass over the views.
    /// </summary>
    public bool ShowDescription
    {
        get => _showDescription;
        set
        {
            _showDescription = value;
            ApplyShowFlags();
        }
    }

    public bool ShowFullDescription
    {
        get => _showFullDescription;
        set
        {
            _showFullDescription = value;
            ApplyShowFlags();
        }
    }

    public bool ShowFullName
    {
        get => _showFullName;
        set
        {
            _showFullName = value;
            ApplyShowFlags();
        }
    }

    public bool ShowTime
    {
        get => _showTime;
        set
        {
            _showTime = value;
            ApplyShowFlags();
        }
    }

    public bool ShowName
    {
        get => _showName;
        set
        {
            _showName = value;
            ApplyShowFlags();
        }
    }

    public bool ShowFlagAndCurrency
    {
        get => _showFlagAndCurrency;
        set
        {
            _showFlagAndCurrency = value;
            ApplyShowFlags();
        }
    }

    private TextView NameTextView => FindViewById<TextView>(Resource.Id.newsInfoNameTextView);
    private TextView FullNameTextView => FindViewById<TextView>(Resource.Id.newsInfoFullNameTextView);
    private TextView TimeTextView => FindViewById<TextView>(Resource.Id.newsInfoTimeTextView);
    private ImageView FlagImageView => FindViewById<ImageView>(Resource.Id.newsInfoFlagImageView);
    private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.newsInfoCurrencyTextView);
    private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.newsInfoDescriptionTextView);

    /// <summary>
    /// The layout is inflated by now, so this call applies any flags that were set before
    /// inflation.
    /// </summary>
    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();
        ApplyShowFlags();
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<NewsInfoView, INewsInfoViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        bindingSet
            .BindText(NameTextView, vm => vm.Name)
            .BindText(FullNameTextView, vm => vm.FullName)
            .BindText(TimeTextView, vm => vm.Time)
            .BindImageResourceFromId(FlagImageView, vm => vm.CountryCode, CountryCodeToFlagImageIdConverter.Instance)
            .BindText(CurrencyTextView, vm => vm.Currency)
            .BindText(DescriptionTextView, vm => vm.Description);
    }

    private void ApplyShowFlags()
    {
        // Setters may run before the layout exists, and in that case the flags are only stored
        // until OnLayoutReady applies them.
        if (!IsLayoutInflated)
        {
            return;
        }

        NameTextView.Visibility = ToVisibility(_showName);
        FullNameTextView.Visibility = ToVisibility(_showFullName);
        TimeTextView.Visibility = ToVisibility(_showTime);
        // The flag and the currency share one switch, so they always show together or hide
        // together.
        FlagImageView.Visibility = ToVisibility(_showFlagAndCurrency);
        CurrencyTextView.Visibility = ToVisibility(_showFlagAndCurrency);
        DescriptionTextView.Visibility = ToVisibility(_showDescription);
        // This is independent of ShowDescription: when the description is hidden, the line limit
        // is still set but the view stays gone.
        DescriptionTextView.SetMaxLines(_showFullDescription ? int.MaxValue : ShortDescriptionMaxLines);
    }

    /// <summary>
    /// Gone rather than Invisible, so hidden parts take up no space in the layout.
    /// </summary>
    private static ViewStates ToVisibility(bool isShown) => isShown ? ViewStates.Visible : ViewStates.Gone;
}
