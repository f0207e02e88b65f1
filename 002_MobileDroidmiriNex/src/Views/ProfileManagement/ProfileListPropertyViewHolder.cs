/*
 * Connects one list-property row to its view model. The bindings cover a combo box of options and
 * its selected item, a title whose style can change, a warning message with its colour and
 * visibility, the row background and the enabled state. The combo box adapter is set up before the
 * bindings so that options render as coloured text items. Child views are fetched with
 * FindViewById each time a private property is read. TitleStyle is a bindable property on the
 * holder itself, and setting it reapplies a text appearance to the title view.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileListPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>
    {
        public ProfileListPropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>, IKycProfileListPropertyViewModel> bindingSet)
        {
            // Gives the adapter each option's Title as its text and IsDisabled as the flag for the
            // coloured item view.
            OptionsSelector.Adapter.SetColoredTextItemView<IListOptionViewModel>(item => item.Title, item => item.IsDisabled);

            bindingSet.BindText(TitleTextView, model => model.Title);
            // The target is this holder's own TitleStyle property, so each change of the view
            // model's TitleStyle runs the setter below.
            bindingSet.BindProperty(this, model => model.TitleStyle,
                vm => vm.TitleStyle);

            bindingSet.BindText(WarningMessage, vm => vm.ErrorOrWarning);
            // HasWarnings true picks mirinex_7b89a0 and false picks apptheme_textinput_hint_color
            // for the message text.
            bindingSet.BindTextColorResourceId(WarningMessage, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.mirinex_7b89a0, Resource.Color.apptheme_textinput_hint_color));
            // The converter maps an empty ErrorOrWarning to a hidden state, so the message takes
            // no visible space when there is nothing to show.
            bindingSet.BindVisibility(WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance);

            // The same warning colour as the background in the date row; transparent when
            // there are no warnings.
            bindingSet.BindBackgroundResourceId(ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.color_7f050057, Android.Resource.Color.Transparent));

            // Binds the option list to Options and the chosen entry to Selected.
            bindingSet.BindComboBox(OptionsSelector, vm => vm.Options, vm => vm.Selected);
            bindingSet.BindEnability(OptionsSelector, vm => vm.IsEnabled);

            base.CreateBindings(view, bindingSet);
        }

        public override void OnAttachedToWindow()
        {
            // Hides the separator image with Gone each time the row is attached to the window,
            // before the base call runs.
            FindViewById<ImageView>(Resource.Id.SeparatorImageView).Visibility = ViewStates.Gone;

            base.OnAttachedToWindow();
        }


        /// <summary>
        /// None of these properties cache their result, so each read does a new lookup in the item
        /// view.
        /// </summary>
        private Views.Controls.ComboBoxes.ComboBox OptionsSelector { get { return FindViewById<ComboBox>(Resource.Id.OptionsSelector); } }
        private TextView TitleTextView { get { return FindViewById<TextView>(Resource.Id.TitleTextView); } }
        private TextView WarningMessage { get { return FindViewById<TextView>(Resource.Id.warningMessage); } }
        private ConstraintLayout ViewHolder { get { return FindViewById<ConstraintLayout>(Resource.Id.icon_title_viewHolder); } }

        [UsedImplicitly]
        public TitleStyle TitleStyle
        {
            get { return _titleStyle; }
            set
            {
                _titleStyle = value;
                
                // Turns the style value into a resource id and applies it with the item view's
                // context.
                var titleStyleId = TitleStyleToSpinnerTitleStyleIdConverter.Convert(_titleStyle);
                TitleTextView.SetTextAppearanceCompat(ItemView.Context, titleStyleId);
            }
        }

        /// <summary>
        /// The title keeps the Normal style until the binding sets another value.
        /// </summary>
        private TitleStyle _titleStyle = Mobile.ViewModels.Kyc.Properties.TitleStyle.Normal;
    }
}
