/*
 * Binds the fixed 5×5 palette of color circles in the standard color picker dialog to its view
 * model. After the base bindings are in place, each of the 25 circles is found by resource id and
 * bound, in reading order, to one color view model. Circle n goes to row (n−1)/5+1 and column
 * (n−1)%5+1, so circle 13 maps to RowViewModel3.ColorViewModel3. The layout named by LayoutId must
 * hold every one of those ids.
 */
using Android.Content;
using Android.Util;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;

using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard
{
    public class StandardColorPickerDialogView : BindableView<StandardColorPickerDialogView, StandardColorPickerDialogViewModel>
    {
        /// <summary>
        /// Used when the view is created from code; it passes no attribute set to the base.
        /// </summary>
        public StandardColorPickerDialogView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// The (Context, IAttributeSet) signature is the one Android's layout inflater calls when
        /// this view is declared in an XML layout.
        /// </summary>
        public StandardColorPickerDialogView(Context context, IAttributeSet? attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Layout resource that must contain the 25 circle views looked up by id in CreateBindings.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_standard_color_picker_dialog;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StandardColorPickerDialogView, StandardColorPickerDialogViewModel> bindingSet)
        {
            // The base bindings go first; the circle bindings below are added to the same binding
            // set.
            base.CreateBindings(bindingSet);

            // The first five ids form the top row of the grid. FindViewById searches this view's
            // hierarchy, so the layout has to be present before CreateBindings runs.
            ColorCircleView colorCircle1 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_1);
            ColorCircleView colorCircle2 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_2);
            ColorCircleView colorCircle3 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_3);
            ColorCircleView colorCircle4 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_4);
            ColorCircleView colorCircle5 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_5);

            // Circles 6 to 10 form the second row.
            ColorCircleView colorCircle6 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_6);
            ColorCircleView colorCircle7 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_7);
            ColorCircleView colorCircle8 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_8);
            ColorCircleView colorCircle9 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_9);
            ColorCircleView colorCircle10 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_10);

            // Circles 11 to 15 form the third row.
            ColorCircleView colorCircle11 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_11);
            ColorCircleView colorCircle12 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_12);
            ColorCircleView colorCircle13 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_13);
            ColorCircleView colorCircle14 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_14);
            ColorCircleView colorCircle15 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_15);

            // Circles 16 to 20 form the fourth row.
            ColorCircleView colorCircle16 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_16);
            ColorCircleView colorCircle17 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_17);
            ColorCircleView colorCircle18 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_18);
            ColorCircleView colorCircle19 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_19);
            ColorCircleView colorCircle20 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_20);

            // Circles 21 to 25 form the last row.
            ColorCircleView colorCircle21 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_21);
            ColorCircleView colorCircle22 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_22);
            ColorCircleView colorCircle23 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_23);
            ColorCircleView colorCircle24 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_24);
            ColorCircleView colorCircle25 = FindViewById<ColorCircleView>(Resource.Id.x_color_circle_view_color_picker_25);

            // Each circle gets its own color view model as binding context. Circles 1 to 5 read
            // ColorViewModel1 to ColorViewModel5 of RowViewModel1 in order, so a circle's place
            // within its group picks the column.
            bindingSet.BindDataContext(colorCircle1, x => x.ColorPickerViewModel.RowViewModel1.ColorViewModel1);
            bindingSet.BindDataContext(colorCircle2, x => x.ColorPickerViewModel.RowViewModel1.ColorViewModel2);
            bindingSet.BindDataContext(colorCircle3, x => x.ColorPickerViewModel.RowViewModel1.ColorViewModel3);
            bindingSet.BindDataContext(colorCircle4, x => x.ColorPickerViewModel.RowViewModel1.ColorViewModel4);
            bindingSet.BindDataContext(colorCircle5, x => x.ColorPickerViewModel.RowViewModel1.ColorViewModel5);

            // Circles 6 to 10 repeat the column pattern with RowViewModel2. The circle number
            // minus five gives the column, so circle 8 is column 3.
            bindingSet.BindDataContext(colorCircle6, x => x.ColorPickerViewModel.RowViewModel2.ColorViewModel1);
            bindingSet.BindDataContext(colorCircle7, x => x.ColorPickerViewModel.RowViewModel2.ColorViewModel2);
            bindingSet.BindDataContext(colorCircle8, x => x.ColorPickerViewModel.RowViewModel2.ColorViewModel3);
            bindingSet.BindDataContext(colorCircle9, x => x.ColorPickerViewModel.RowViewModel2.ColorViewModel4);
            bindingSet.BindDataContext(colorCircle10, x => x.ColorPickerViewModel.RowViewModel2.ColorViewModel5);

            // In row 3, circle 11 is column 1 and circle 15 is column 5.
            bindingSet.BindDataContext(colorCircle11, x => x.ColorPickerViewModel.RowViewModel3.ColorViewModel1);
            bindingSet.BindDataContext(colorCircle12, x => x.ColorPickerViewModel.RowViewModel3.ColorViewModel2);
            bindingSet.BindDataContext(colorCircle13, x => x.ColorPickerViewModel.RowViewModel3.ColorViewModel3);
            bindingSet.BindDataContext(colorCircle14, x => x.ColorPickerViewModel.RowViewModel3.ColorViewModel4);
            bindingSet.BindDataContext(colorCircle15, x => x.ColorPickerViewModel.RowViewModel3.ColorViewModel5);

            // In row 4, subtracting fifteen from the circle number gives the column, so circle 18
            // is column 3.
            bindingSet.BindDataContext(colorCircle16, x => x.ColorPickerViewModel.RowViewModel4.ColorViewModel1);
            bindingSet.BindDataContext(colorCircle17, x => x.ColorPickerViewModel.RowViewModel4.ColorViewModel2);
            bindingSet.BindDataContext(colorCircle18, x => x.ColorPickerViewModel.RowViewModel4.ColorViewModel3);
            bindingSet.BindDataContext(colorCircle19, x => x.ColorPickerViewModel.RowViewModel4.ColorViewModel4);
            bindingSet.BindDataContext(colorCircle20, x => x.ColorPickerViewModel.RowViewModel4.ColorViewModel5);

            // The last row pairs circles 21 to 25 with RowViewModel5. Swapping an id or a path
            // anywhere in these bindings would put a color in the wrong cell of the grid.
            bindingSet.BindDataContext(colorCircle21, x => x.ColorPickerViewModel.RowViewModel5.ColorViewModel1);
            bindingSet.BindDataContext(colorCircle22, x => x.ColorPickerViewModel.RowViewModel5.ColorViewModel2);
            bindingSet.BindDataContext(colorCircle23, x => x.ColorPickerViewModel.RowViewModel5.ColorViewModel3);
            bindingSet.BindDataContext(colorCircle24, x => x.ColorPickerViewModel.RowViewModel5.ColorViewModel4);
            bindingSet.BindDataContext(colorCircle25, x => x.ColorPickerViewModel.RowViewModel5.ColorViewModel5);
        }
    }
}
