namespace Mobile.Droid.miriNex.Extensions
{
	using System;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using Android.Views;
	using Android.Widget;
	using global::MvvmCross.Binding;
	using global::MvvmCross.Binding.BindingContext;
	using global::MvvmCross.Platform.Converters;
	using global::MvvmCross.Platform.Core;
	using Mobile.Droid.Infrastructure.Views;
	using Mobile.Droid.miriNex.Bindings;
	using Mobile.Droid.miriNex.Converters;

	/// <summary>
	/// Bindings the trade screens use: a check box that also shows or hides the content it governs, a picker
	/// field whose text shows the formatted value, opening at the source's value and sending the value it picks back (the pending
	/// order's expiry), a click binding chained after another binding of the same view (close filtered positions), and a
	/// control's data context bound from the control itself, handing the control on to bind more of it (market range).
	/// </summary>
	public static class BindingSetTradeExtensions
	{
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> sourceProperty,
			View hidden,
			Expression<Func<TSource, bool>> hiddenAppliedToView)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : CompoundButton
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxCompoundButtonCheckedTargetBinding2<TChildTarget>(v))
				.To(sourceProperty)
				.Mode(MvxBindingMode.TwoWay);
			set.Bind(hidden)
				.ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
				.To(hiddenAppliedToView)
				.WithConversion(TrueToVisibleFalseToGoneConverter.Instance)
				.WithFallback(ViewStates.Gone);
			return set;
		}

		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TChildTarget, TTargetProperty, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TChildTarget, TTargetProperty>> targetProperty,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<object, string> converter,
			object param)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			set.Bind(target).For("Text").To(sourceProperty).WithConversion(converter, param).OneWay();
			set.Bind(target).For(targetProperty).To(sourceProperty).TwoWay();
			return set;
		}

		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnability<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> chained,
			View target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ClickAndEnabilityBinding(v))
				.To(sourceCommand);
			return set;
		}
	

		public static TView BindDataContext<TView, TOwningTarget, TSource, TDataContext>(
			this TView target,
			MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			Expression<Func<TSource, TDataContext>> source)
			where TView : View, IBindable<TDataContext>
			where TOwningTarget : class, IMvxBindingContextOwner
			where TDataContext : class, INotifyPropertyChanged
		{
			set.Bind(target).For<TDataContext>(v => v.DataContext).To<TDataContext>(source);
			return target;
		}
	}
}
