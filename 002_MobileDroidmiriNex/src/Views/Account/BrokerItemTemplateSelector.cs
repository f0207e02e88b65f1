/*
 * Maps the broker selector's view models to three kinds of row: group header, separator and
 * broker. GetItemViewType turns a view model into a type id. GetItemLayoutId and GetViewCreator
 * then turn that id into a layout resource and a row constructor. IsClickable lets only broker
 * rows be picked. CreateSelectedItem builds the view shown for the chosen entry. The ids 0, 1 and
 * 2 are repeated as local constants in each method, so all copies must stay in step.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.CreateAccount;
using System;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerItemTemplateSelector : IExtendedTemplateSelectorForComboBox, IMvxTemplateSelector
	{
		public int GetItemViewType(
			object viewModel)
		{
			const int brokerGroupItemId = 0;
			const int separatorItemId = 1;
			const int brokerItemId = 2;

			// Cases are tried in order, so a view model implementing more than one of these
			// interfaces gets the first match: group, then separator, then broker.
			switch (viewModel)
			{
				case IBrokerGroupItemSelectorViewModel _:
					return brokerGroupItemId;
				case IBrokerSeparatorSelectorViewModel _:
					return separatorItemId;
				case IBrokerItemSelectorViewModel _:
					return brokerItemId;
			}

			// Any other view model type throws, so every item in the list must implement one of
			// the three interfaces.
			throw new ArgumentOutOfRangeException();
		}

		public int GetItemLayoutId(
			int viewTypeId)
		{
			const int brokerGroupItemId = 0;
			const int separatorItemId = 1;
			const int brokerItemId = 2;

			// For example, viewTypeId 2 returns broker_selector_broker_item, and 5 falls through
			// to the throw.
			switch (viewTypeId)
			{
				case brokerGroupItemId:
					return Resource.Layout.broker_selector_broker_group_item;
				case separatorItemId:
					return Resource.Layout.broker_selector_broker_separator_item;
				case brokerItemId:
					return Resource.Layout.broker_selector_broker_item;
			}

			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Returns one of the static factory methods below as a delegate. Unlike
		/// CreateSelectedItem, these factories do not call Initialize on the new view.
		/// </summary>
		public Func<global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
		{
			const int brokerGroupItemId = 0;
			const int separatorItemId = 1;
			const int brokerItemId = 2;

			switch (viewType)
			{
				case brokerGroupItemId:
					return CreateBrokerSelectorBrokerGroupItemView;
				case separatorItemId:
					return CreateBrokerSelectorSeparatorView;
				case brokerItemId:
					return CreateBrokerSelectorBrokerItemView;
			}

			throw new ArgumentOutOfRangeException();
		}

		public bool IsClickable(int viewType)
		{
			const int brokerItemId = 2;

			// Only broker rows (id 2) accept taps. Group headers (0) and separators (1) return
			// false.
			return viewType == brokerItemId;
		}

		public BaseListItemView CreateSelectedItem(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent)
		{
            // The check is against IBrokerSelectorViewModel, the selector itself, not a row
            // interface. A null dataContext fails the check and then throws NullReferenceException
            // from GetType.
            if (!(dataContext is IBrokerSelectorViewModel))
			{
				throw new ArgumentException(dataContext.GetType().ToString());
			}

			// The selected-entry view reuses the broker row class and layout with the selector as
			// its data context, and Initialize is called here explicitly.
			var selectedItem = new BrokerSelectorBrokerItemView(layoutInflaterHolder, dataContext, parent, Resource.Layout.broker_selector_broker_item);
			selectedItem.Initialize();

			return selectedItem;
		}

		/// <summary>
		/// These wrappers exist so each constructor fits the Func signature returned by
		/// GetViewCreator.
		/// </summary>
		private static BaseListItemView CreateBrokerSelectorBrokerGroupItemView(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent,
			int templateId)
		{
			return new BrokerSelectorBrokerGroupItemView(layoutInflaterHolder, dataContext, parent, templateId);
		}

		private static BaseListItemView CreateBrokerSelectorSeparatorView(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent,
			int templateId)
		{
			return new BrokerSelectorSeparatorView(layoutInflaterHolder, dataContext, parent, templateId);
		}

		private static BaseListItemView CreateBrokerSelectorBrokerItemView(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent,
			int templateId)
		{
			return new BrokerSelectorBrokerItemView(layoutInflaterHolder, dataContext, parent, templateId);
		}
	}
}
