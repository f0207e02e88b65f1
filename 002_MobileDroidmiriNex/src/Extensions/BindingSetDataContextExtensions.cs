/*
 * Resolves a child view from an expression on the owning view, then binds that child's data
 * context. The selector is compiled and run against set.Owner at the moment of the call, so the
 * child view must already exist by then.
 */
namespace Mobile.Droid.miriNex.Extensions
{
	using System;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using global::MvvmCross.Binding.BindingContext;
	using Mobile.Droid.Infrastructure.Views;

	/// <summary>
	/// BindDataContext with the child view chosen by an expression on the owning view.
	/// </summary>
	public static class BindingSetDataContextExtensions
	{
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			Expression<Func<TOwningTarget, IBindable<TControlDataContext>>> targetSelector,
			Expression<Func<TSource, TDataContext>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TDataContext : TControlDataContext
			where TControlDataContext : class, INotifyPropertyChanged
		{
			// The expression is compiled again on every call, and a null child returned by the
			// selector is passed on unchanged.
			return set.BindDataContext(targetSelector.Compile()(set.Owner), source);
		}
	}
}
