/*
 * Lets several bindings of one set be written as one nested expression. Each overload's chained
 * argument is itself a Bind call on the same set, and C# evaluates it before the method body runs,
 * so that inner binding is added first. The chained value is then ignored, and the body passes the
 * remaining arguments to the overload of the same name that lacks it. Each overload returns the
 * set, so the nesting can continue, and BindProtectionDirtyPrice instead reorders its source and
 * target arguments.
 */
namespace Mobile.Droid.miriNex.Extensions
{
	using System;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using Android.Views;
	using global::MvvmCross.Binding.BindingContext;
	using global::MvvmCross.Platform.Converters;
	using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
	using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
	using Mobile.ViewModels.Chart.Trades;

	/// <summary>
	/// Overloads that take the result of an inner Bind call on the same set first, so several
	/// bindings of one view can be written as one nested expression.
	/// </summary>
	public static class BindingSetChainExtensions
	{
		/// <summary>
		/// Example: with x = set.BindDrawableId(icon, ...), the call set.BindVisibility(x, panel,
		/// vm =&gt; vm.IsShown, converter) binds the icon first and the panel second, both on one
		/// set.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, ViewStates> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			// The visibility is bound on set, not on chained; the two are the same object whenever
			// the inner call returned its own set.
			return set.BindVisibility(target, source, converter);
		}

		/// <summary>
		/// BindDrawableId and BindImageResourceFromId take the same arguments and differ only in
		/// the overload they hand off to.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : Android.Widget.ImageView
		{
			return set.BindDrawableId(target, source, converter);
		}

		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : Android.Widget.ImageView
		{
			return set.BindImageResourceFromId(target, source, converter);
		}

		/// <summary>
		/// Binds the data context of a DecoratedRecyclerViewBase footer; the source expression must
		/// yield an INotifyPropertyChanged.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindFooterContext<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			TChildTarget target,
			Expression<Func<TSource, INotifyPropertyChanged>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : DecoratedRecyclerViewBase
		{
			return set.BindFooterContext(target, source);
		}

		/// <summary>
		/// Unlike the other overloads, this one accepts any ImageView as the target, with no
		/// generic type parameter for it.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromResourceId<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			Android.Widget.ImageView target,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			return set.BindImageTintFromResourceId(target, source, converter);
		}

		/// <summary>
		/// The source before the view, as the fake protection view chains its bindings.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			Expression<Func<TSource, IChartProtectionViewModel>> source,
			TChildTarget target)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : FakeProtectionDetailsView
		{
			// The source and target are swapped here into the target-first overload.
			return set.BindProtectionDirtyPrice(target, source);
		}
	}
}
