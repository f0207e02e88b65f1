/*
 * Binds one row of the menu list. The row's click runs the item's command. The title gets its text
 * and a color, the left icon comes from a converter, an optional badge shows on the right, and an
 * accent marker shows when the item has an accent.
 */
using Android.Widget;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Services.Navigation;
using static Mobile.Droid.miriNex.Extensions.ColorExtensions;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemRecyclerViewHolder : BaseRecyclerViewHolder<IMenuItemViewModelBase>
    {
        public MenuItemRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
        : base(itemView, context) {}

        private TextView TitleView => FindViewById<TextView>(Resource.Id.title);

        /// <summary>
        /// This view is looked up through ItemView, unlike the other views here, and its visibility
        /// follows HasAccent.
        /// </summary>
        private View ErrorIndicatorView => ItemView.FindViewById(Resource.Id.connectingArea);

        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.icon);

        private ImageView AdditionalImageView => FindViewById<ImageView>(Resource.Id.rightIcon);

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMenuItemViewModelBase>, IMenuItemViewModelBase> bindingSet)
        {
            // The base bindings are set up before this row's own bindings.
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindClick(ItemView, vm => vm.Command);
            bindingSet.BindText(TitleView, vm => vm.Title);
            // The title color follows IsDangerousAction. True gives the danger_icon color and
            // false gives icon_primary, so a dangerous item such as a destructive action stands
            // out.
            bindingSet.BindOneWay(TitleView,
                (TextView d, bool value) => { d.SetTextColor(value ? ColorExtensions.ColorFromResourceId(Resource.Color.danger_icon) : ColorExtensions.ColorFromResourceId(Resource.Color.icon_primary)); },
                vm => vm.IsDangerousAction);

            bindingSet.BindImageResourceFromId(IconImageView, vm => vm.MenuIconType, MenuIconTypeToResourceIdConverter.Instance);

            // Only NewInside maps to a drawable, and every other value gives resource id 0.
            bindingSet.BindDrawableId(AdditionalImageView, vm => vm.MenuAdditionalIconType, additionalIconType => additionalIconType == MenuAdditionalIconType.NewInside ? Resource.Drawable.icon_stroke_icon_NewInside_accent : 0);
            bindingSet.BindVisibility(AdditionalImageView, vm => vm.MenuAdditionalIconType, additionalIconType => additionalIconType != null);
            
            bindingSet.BindVisibility(ErrorIndicatorView, vm => vm.HasAccent);
        }
    }
}
