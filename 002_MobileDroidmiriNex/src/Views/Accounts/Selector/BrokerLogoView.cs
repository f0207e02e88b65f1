/*
 * Draws a broker logo as either a bitmap or a tinted background with the broker's first letter.
 * Which one appears depends on the runtime type of the view model's PlatformImageWrapper.
 * SetFontAndWhiteColor lets a host restyle the letter after construction.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Common.Domain.Broker;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Accounts.Selector;

/// <summary>
/// The Java-side registration name lets layout XML refer to this view by that name.
/// </summary>
[global::Android.Runtime.Register("mirinex.BrokerLogoView")]
public sealed class BrokerLogoView : BindableConstraintView<BrokerLogoView, IBrokerLogoViewModel>
{
    public BrokerLogoView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
    {
    }

    private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);
    private ImageView BackgroundImage => FindViewById<ImageView>(Resource.Id.backgroundImageView);
    private TextView TextView => FindViewById<TextView>(Resource.Id.textView);

    protected override int LayoutId => Resource.Layout.BrokerLogoView;
    /// <summary>
    /// Instant inflation is what SetFontAndWhiteColor counts on to find TextView already present.
    /// </summary>
    public override InflatePriority InflatePriority => InflatePriority.Instant;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<BrokerLogoView, IBrokerLogoViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The two type checks make the branches exclusive: a DroidBitmapBrokerLogo shows only the
        // image, and a ColoredLetterBrokerLogo shows the letter over its tinted background. A
        // wrapper of neither type, including null, satisfies neither check.
        bindingSet
            .BindImageFromPlatformImageWrapper(ImageView, vm => vm.PlatformImageWrapper)
            .BindVisibility(ImageView, vm => vm.PlatformImageWrapper,
                w => w is DroidBitmapBrokerLogo)
            .BindText(TextView, vm => vm.FirstLetterOfBrokerTitle)
            .BindVisibility(TextView, vm => vm.PlatformImageWrapper,
                w => w is ColoredLetterBrokerLogo)
            .BindVisibility(BackgroundImage, vm => vm.PlatformImageWrapper,
                w => w is ColoredLetterBrokerLogo)
            .BindOneWay(BackgroundImage, (view, color) => view.SetTint(color), vm => vm.Color);
    }

    /// <summary>
    /// The text color is set after the text appearance so that white wins over any color the
    /// appearance style carries. A missing TextView is logged and the call does nothing.
    /// </summary>
    public void SetFontAndWhiteColor(int fontResourceId)
    {
        if (TextView != null)
        {
            TextView.SetTextAppearanceCompat(Context, fontResourceId);
            TextView.SetTextColor(Color.White);
            return;
        }

        LoggerFactory.GetClassLogger("BrokerLogoView")
            .DevError("TextView must be never null, it is inflated in ctor, inflate priority was set to instant");
    }
}
