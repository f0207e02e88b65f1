/*
 * List row for a symbol selector that shows an item's title and an image for its status. Instances
 * come only from CreateAndInitialize, which calls Initialize after construction. CreateBindings
 * then binds the text and the status image inside the inflated row content.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class SymbolSelectorItemView : BaseListItemView<SymbolSelectorItemView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorItemView(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Both views are looked up inside Content, the inflated row template, on every access.
        /// </summary>
        private TextView SymbolNameTextView => Content.FindViewById<TextView>(Resource.Id.SymbolSelectorItem_PairName);

        private ImageView StatusImageView => Content.FindViewById<ImageView>(Resource.Id.SymbolSelectorItem_StatusImage);


        public static SymbolSelectorItemView CreateAndInitialize(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var symbolSelectorItemView = new SymbolSelectorItemView(layoutInflaterHolder, dataContext, parent, templateId);

            symbolSelectorItemView.Initialize();
            
            return symbolSelectorItemView;
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(SymbolNameTextView, vm => vm.Title);

            // Binds through SymbolStatus.Value to the symbol state, and the converter maps each
            // state to a drawable resource id for the image.
            bindingSet
                .BindImageResourceFromId(StatusImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);
        }
    }
}
