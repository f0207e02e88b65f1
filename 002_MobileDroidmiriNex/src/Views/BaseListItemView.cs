/*
 * Provides base classes for MvvmCross list item views whose bindings live only while the inflated
 * content is attached to a window. The view listens to its own content's attach and detach events.
 * On detach it stashes the data context, drops the binding behavior and clears the context; on
 * reattach it restores the stash and rebuilds the behavior. Setting DataContext while detached
 * only stashes the value and leaves a null live context. The generic subclass adds the typed data
 * context and creates the binding behavior through a resolved factory.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using Common.Domain.Application;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseListItemView : Java.Lang.Object, IMvxListItemView, IDataContextConsumer, View.IOnAttachStateChangeListener
	{
		private readonly IMvxAndroidBindingContext _bindingContext;
		private object _cachedDataContext;
		private View _content;
		private bool _isAttachedToWindow;

		protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			_bindingContext = new MvxAndroidBindingContext(layoutInflaterHolder, dataContext);
			TemplateId = templateId;

			// The template is inflated without attaching it to parent. The listener registered
			// next drives the attach and detach handling below.
			_content = _bindingContext.BindingInflate(templateId, parent, false);
			_content.AddOnAttachStateChangeListener(this);
		}

		public IMvxBindingContext BindingContext
		{
			get => _bindingContext;
			set => throw new NotImplementedException("BindingContext is readonly in the list item");
		}

		public View Content
		{
			get => _content;
			set 
			{ 
				_content = value;
				_content.AddOnAttachStateChangeListener(this);
			}
		}

		public virtual object DataContext
		{
			get => _bindingContext.DataContext;
			set
			{
				if (_isAttachedToWindow)
				{
					_bindingContext.DataContext = value;
				}
				else
				{
					_cachedDataContext = value;
					_bindingContext.DataContext = null;
				}
			}
		}

		public int TemplateId { get; }

		public void OnViewAttachedToWindow(View attachedView)
		{
			_isAttachedToWindow = true;

			// Returns early when nothing is stashed or a context is already live. An example is
			// the context passed to the constructor, which is live before the first attach. In
			// that case the binding behavior is not rebuilt here.
			if (_cachedDataContext == null || DataContext != null)
			{
				return;
			}

			DataContext = _cachedDataContext;

			RecreateBindingBehavior();
		}

		public void OnViewDetachedFromWindow(View detachedView)
		{
			// The order matters. DataContext is nulled while _isAttachedToWindow is still true, so
			// the setter clears the live context directly. Clearing the flag first would make the
			// setter overwrite the stash with null, and the item would be lost on reattach.
			_cachedDataContext = DataContext;

			DropBindingBehavior();

			DataContext = null;
			_isAttachedToWindow = false;
		}

		public virtual void Initialize()
		{
			ApplyStyles();
			Localize();
		}

		protected virtual void ApplyStyles()
		{
		}

		protected virtual void Localize()
		{
		}

		protected abstract void DropBindingBehavior();

		protected abstract void RecreateBindingBehavior();
	}

	public abstract class BaseListItemView<TView, TViewModel> : BaseListItemView, IBindable<TViewModel>
		where TView : BaseListItemView<TView, TViewModel>
	{
		private IBindingBehavior _bindingBehavior;

		protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
			: base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		[MvxSetToNullAfterBinding]
		public new TViewModel DataContext
		{
			get => (TViewModel)base.DataContext;
			set => base.DataContext = value;
		}

		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
		{
			// Expects the binding set to be a BindingSetWrapper of the same TView and TViewModel;
			// any other implementation fails the cast with an InvalidCastException.
			CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
		}

		public virtual BindMode Prebind(TViewModel viewModel)
		{
			return BindMode.ApplyBindings;
		}

		public override void Initialize()
		{
			base.Initialize();
			RecreateBindingBehavior();
		}

		protected override void DropBindingBehavior()
		{
			_bindingBehavior?.Dispose();
			_bindingBehavior = null;
		}

		protected override void RecreateBindingBehavior()
		{
			_bindingBehavior?.Dispose();
			// The previous behavior is disposed before it is replaced, so a repeated attach does
			// not leave two behaviors live. The (TView)this cast requires TView to be the concrete
			// type of this instance.
			_bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
		}

		protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
		}
	}
}
