/*
 * A list-item header view bound to a follower view model, showing its copying status description
 * as text and a text colour derived from two view-model values. Instances come only from
 * CreateAndInitialize, which constructs the holder and runs Initialize before handing it out.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ActionMenuHeaderHolder: BaseListItemView<ActionMenuHeaderHolder, IFollowerViewModel>
    {
        /// <summary>
        /// Private so callers cannot get a holder on which Initialize has not run.
        /// </summary>
        private ActionMenuHeaderHolder(global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Looked up through FindViewById on every access rather than cached.
        /// </summary>
        private TextView HeaderTextView => Content.FindViewById<TextView>(Resource.Id.headerText);

        /// <summary>
        /// Keeps construction and Initialize together.
        /// </summary>
        public static ActionMenuHeaderHolder CreateAndInitialize(global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) {
            var holder = new ActionMenuHeaderHolder(layoutInflaterHolder, dataContext, parent, templateId);
            holder.Initialize();
            
            return holder;
        }

        /// <summary>
        /// The base bindings are added first, then the header text and colour bindings are added to
        /// the same set.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActionMenuHeaderHolder, IFollowerViewModel> bindingSet) {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(HeaderTextView, vm => vm.CopyingStatusDescription);

            // The colour is computed from CopyingStatus and IsCollateralOver together by the
            // combiner, and the result is applied through a custom target binding that sets the
            // TextView's text colour.
            bindingSet.Bind(HeaderTextView)
                      .ForTargetBindingFactory<TextView, TextViewTextColorBinding>(v => new TextViewTextColorBinding(v))
                      .ByCombining(
                          CopyingStatusToMenuTitleColorCombiner.Instance,
                          vm => vm.CopyingStatus,
                          vm => vm.IsCollateralOver);
        }
    }
}
