/*
 * Shows a group node of a check box tree: a tri-state title check box bound two-way to the group's
 * checked state, a vertical list of child rows, and a progress bar shown while the group updates.
 * Once the layout is ready, a view factory is installed on the list that picks each row's view
 * class from its view model's runtime type. The binding set then feeds the group's child view
 * models into that list.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	[Register("ctrader.CheckBoxTreeGroupView")]
	public class CheckBoxTreeGroupView : BindableConstraintView<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel>
	{
		public CheckBoxTreeGroupView(Context context) : base(context, null)
		{
		}

		[UsedImplicitly]
		public CheckBoxTreeGroupView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.CheckBoxTreeGroup;

		private IndeterminateCheckBox TitleCheckBox => FindViewById<IndeterminateCheckBox>(Resource.Id.CheckBoxTreeGroupCheckBox);

		private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.CheckBoxTreeGroupItemsControl);

		private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.CheckBoxTreeGroupProgressBar);

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			// The cases are tested top to bottom, so a view model implementing both the alias and
			// the details interface gets an alias row.
			ItemsControl.SetViewFactory((vm, context) =>
			{
				switch (vm)
				{
					case IAliasCheckBoxTreeItemViewModel aliasViewModel:
						return new AliasCheckBoxTreeItemView(context) { DataContext = aliasViewModel };
					case IDetailsCheckBoxTreeItemViewModel detailsViewModel:
						return new DetailsCheckBoxTreeItemView(context) { DataContext = detailsViewModel };
					default:
						// Any view model matching neither earlier case is cast to the simple
						// interface and shown as a simple row.
						return new SimpleCheckBoxTreeItemView(context) { DataContext = vm.CastTo<ISimpleCheckBoxTreeItemViewModel>() };
				}
			});
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Clicking the title runs the toggle command, whose can-execute state also sets
			// whether the title check box is enabled.
			bindingSet.BindText(TitleCheckBox, vm => vm.Title)
				.BindChecked(TitleCheckBox, vm => vm.IsChecked, MvxBindingMode.TwoWay)
				.BindClickAndEnability(TitleCheckBox, vm => vm.ToggleIsCheckedCommand)
				.BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Items)
				.BindVisibility(ProgressBar, vm => vm.IsUpdating);
		}
	}
}
