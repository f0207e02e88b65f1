/*
 * Fills one row of the partner deal history table from an IPartnerDealViewModel: execution time,
 * account, volume, reward and symbol each go to a labelled column of the row layout. Converters
 * turn the date and numbers into text, and the date and decimals also get format parameters. The
 * symbol name is bound as is.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerDealViewModel>
    {
        public PartnerHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPartnerDealViewModel>, IPartnerDealViewModel> bindingSet)
        {
            var executionTimeTextView = view.FindViewById<TextView>(Resource.Id.TableRowTimeLabel);
            var accountTextView = view.FindViewById<TextView>(Resource.Id.TableRowAccountLabel);
            var volumeTextView = view.FindViewById<TextView>(Resource.Id.TableRowVolumeLabel);
            var rewardTextView = view.FindViewById<TextView>(Resource.Id.TableRowRewardLabel);
            var symbolTextView = view.FindViewById<TextView>(Resource.Id.TableRowSymbolLabel);

            // The date format shows day, month and four-digit year separated by slashes, then a
            // 24-hour time with seconds. The n2 format for volume and reward adds group separators
            // and two decimals, so 1234.5 appears as 1,234.50 under an en-US culture.
            bindingSet.BindText(executionTimeTextView, vm => vm.ExecutionTime, StringFormatConverter.Instance, "{0:dd/MM/yyyy HH:mm:ss}")
                .BindText(accountTextView, vm => vm.Account, LongToStringConverter.Instance)
                .BindText(volumeTextView, vm => vm.Volume, DecimalToStringConverter.Instance, "{0:n2}")
                .BindText(rewardTextView, vm => vm.Reward, DecimalToStringConverter.Instance, "{0:n2}")
                .BindText(symbolTextView, vm => vm.SymbolName);
        }
    }
}
