/*
 * Provides RecyclerView holder bases that re-localize their item view when the UI culture changes
 * and, in the generic form, build their own MvvmCross bindings. A holder subscribes to the
 * culture-change service only while attached to a window and unsubscribes on detach. The generic
 * holder applies its bindings in its constructor and tracks whether they are applied. This lets
 * ClearBindings and RestoreBindings tear them down and rebuild them without stacking duplicates.
 */
using Android.Views;
using Common.Domain.Application;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseRecyclerViewHolder : MvxRecyclerViewHolder, ICurrentCultureChangedUIThreadListener
	{
		private readonly View _itemView;

		protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
			_itemView = itemView.NotNull();

			// Localize is virtual and is called from the constructor. An override therefore runs
			// before the derived constructor body and sees only fields set by initializers.
			Localize(itemView);
		}

		public void OnCurrentCultureChangedInUIThread()
		{
			Localize(_itemView);
		}

		protected virtual void Localize(View view)
		{
		}
		
		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.AddListener(this, true);
		}
		
		public override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();

			RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
		}

		public void ClearAnimation()
		{
			_itemView.ClearAnimation();
		}

		protected T FindViewById<T>(int id)
			where T : View
		{
			return ItemView.FindViewById<T>(id);
		}
	}

	public abstract class BaseRecyclerViewHolder<T> : BaseRecyclerViewHolder, IBindableViewHolder
	{
		private bool _bindingsApplied;

		protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
			Bind(itemView);
		}

		public void ClearBindings()
		{
			_bindingsApplied = false;

			BindingContext?.ClearAllBindings();
		}

		public void RestoreBindings()
		{
			// Rebinds only after ClearBindings has reset the flag. A second restore without a
			// clear does nothing, so bindings are not applied twice.
			if (!_bindingsApplied)
			{
				Bind(ItemView);
			}
		}

		private void Bind(View itemView)
		{
			_bindingsApplied = true;

			var set = new MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T>(this);

			CreateBindings(itemView, set);

			set.Apply();
		}

		protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
		{
		}
	}
}
