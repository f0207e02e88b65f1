/*
 * Shows the whole startup performance log as text in a single view, with a button that copies the
 * report. The view model supplies both the log text and the copy command, and this fragment only
 * binds them and sets the button label.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolFullLogTabView : TabFragment<IStartupPerformanceTestToolFullLogTabViewModel>
    {
        #region Controls
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolFullLogTabViewLayout;
        TextView FullLogContentView => FindViewById<TextView>(Resource.Id.full_log_tv);
        Button CopyToClipboardButton => FindViewById<Button>(Resource.Id.copy_to_clipboard_btn);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolFullLogTabViewModel>, IStartupPerformanceTestToolFullLogTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The log is bound whole into one TextView. The button follows
            // CopyFullReportToClipboardCommand for both its click and its enabled state.
            bindingSet.BindText(FullLogContentView, model => model.FullLog)
                      .BindClickAndEnability(CopyToClipboardButton, model => model.CopyFullReportToClipboardCommand);
        }

        /// <summary>
        /// Sets the button label before calling base.Localize, the reverse of the other views, so
        /// anything the base localization does runs after this label is written.
        /// </summary>
        protected override void Localize(View view)
        {
            CopyToClipboardButton.Text = "Copy to Clipboard";
            base.Localize(view);
        }
    }
}
