/*
 * Extension methods on MvvmCross fluent binding sets that wire Android views, custom controls and
 * map or web views to view-model properties and commands. Each method adds one or more binding
 * descriptions to the set it receives and returns that same set, so calls can be chained and
 * nothing is bound until the set is applied. Most methods choose a project binding class through
 * ForTargetBindingFactory, or name the target property as a string, then attach a source
 * expression, an optional converter or fallback, and a mode. Many overloads route through the
 * BindProperty helpers, and the validation helpers pair a value binding with a one-way binding to
 * the view model's Errors indexer, keyed by the source property's name.
 */
namespace Mobile.Droid.miriNex.Extensions
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using Android.Gms.Maps;
	using Android.Runtime;
	using Android.Views;
	using Android.Webkit;
	using Android.Widget;
	using AndroidX.DrawerLayout.Widget;
	using Common.Domain.Broker;
	using Com.Airbnb.Lottie;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Helpers;
	using Core.Framework.Extension.System;
	using Google.Android.Material.Button;
	using global::MvvmCross.Binding;
	using global::MvvmCross.Binding.BindingContext;
	using global::MvvmCross.Binding.Bindings.Target;
	using global::MvvmCross.Binding.Combiners;
	using global::MvvmCross.Platform.Converters;
	using global::MvvmCross.Platform.Core;
	using Mobile.Droid.miriNex.Bindings;
	using Mobile.Droid.miriNex.Converters;
	using Mobile.Droid.miriNex.Views.Controls;
	using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
	using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
	using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
	using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
	using Mobile.Droid.Infrastructure.Views;
	using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
	using Mobile.ViewModels.Base.MvcAbstractions;
	using Mobile.ViewModels.Chart;
	using Mobile.ViewModels.Chart.Trades;
	using Mobile.ViewModels.Controls.Hyperlink;
	using Mobile.ViewModels.Converters;
	using Mobile.ViewModels.Instrumentation.Collections;
	using Mobile.ViewModels.Validation;

	/// <summary>
	/// Static holder for the extension methods. It keeps no state: every method only adds
	/// descriptions to the caller's set, and the set keeps them until it is applied.
	/// </summary>
	public static class BindingSetExtensions
	{
		/// <summary>
		/// Binds a command to the view through ClickAndEnabilityBinding, so one source expression
		/// drives both the click handler and, judging by the binding's name, the enabled state; no
		/// mode is set, so the binding's default mode applies.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnability<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			View target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// Bind registers the description in the set right away; the later fluent calls change
			// that registered description, so the result does not need to be stored.
			set.Bind(target)
				.ForTargetBindingFactory(v => new ClickAndEnabilityBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Binds the DataContext of a control that implements IBindable to a view-model property.
		/// The constraint TDataContext : TControlDataContext lets a more specific view model (for
		/// example an order view model) feed a control typed to a base interface without a
		/// converter.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			IBindable<TControlDataContext> target,
			Expression<Func<TSource, TDataContext>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TDataContext : TControlDataContext
			where TControlDataContext : class, INotifyPropertyChanged
		{
			// The check runs before anything is added, so a null target leaves the set unchanged
			// instead of leaving a half-built description in it.
			if (target == null)
			{
				throw new ArgumentNullException(nameof(target));
			}

			// The For expression picks the target property by name from the lambda, and the
			// explicit type arguments keep the source typed as TDataContext while the target stays
			// TControlDataContext.
			set.Bind(target).For<TControlDataContext>(v => v.DataContext).To<TDataContext>(source);
			return set;
		}

		/// <summary>
		/// Sets a MaterialButton icon from a resource id that the caller's converter computes from
		/// the source value. The binding is one-way, so icon changes never write back to the view
		/// model.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIconResource<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MaterialButton target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MaterialButtonIconResourceBinding(v))
				.To(sourceProperty)
				.WithConversion(converter)
				.OneWay();

			return set;
		}
		
		/// <summary>
		/// Same shape as BindClickAndEnability but uses SkipQuickClickCommandAndEnabilityBinding;
		/// it accepts any View subtype through TChildTarget rather than only View.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnabilityIgnoreQuickClick<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new SkipQuickClickCommandAndEnabilityBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Binds only the click of a view to a command, with ClickBinding as the target; unlike the
		/// enability variants, nothing here ties the view's enabled state to the command.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			View target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ClickBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Binds a long press to a command through MvvmCross's MvxViewLongClickBinding instead of a
		/// project binding class.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindLongClick<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxViewLongClickBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Text binding with validation where the error text is found by name. The property name is
		/// taken from the text expression, so vm =&gt; vm.Price yields "Price" and the error source
		/// becomes vm =&gt; vm.Errors["Price"]; the call then goes to the overload that takes an
		/// explicit error expression.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> textSource,
			ValueConverter<TSourceProperty, string> converter = null,
			object converterParameter = null,
			bool isErrorMessageHidden = false,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TSource : IViewModelWithValidation
			where TChildTarget : class
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// The name is read once, outside the lambda, so the error expression built below holds
			// a plain string key rather than re-walking the text expression.
			var propertyName = PropertyChangedHelper.GetPropertyName(textSource);

			return BindTextWithValidation<TOwningTarget, TSource, TSourceProperty, TChildTarget>(set, target, textSource,
				vm => vm.Errors[propertyName], converter, converterParameter, isErrorMessageHidden, bindMode);
		}

		/// <summary>
		/// Binds a text control's Text, ErrorEnabled and, optionally, Error properties by name, so
		/// the target only has to expose properties with those names (it is constrained just to a
		/// class). The text uses the caller's mode; both error bindings are always one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> textSource,
			Expression<Func<TSource, string>> errorSource,
			ValueConverter<TSourceProperty, string> converter = null,
			object converterParameter = null,
			bool isErrorMessageHidden = false,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TSource : IViewModelWithValidation
			where TChildTarget : class
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// The converter and its parameter apply only to the text; a null converter makes
			// BindProperty skip WithConversion entirely.
			set.BindProperty(target, "Text", textSource, converter, converterParameter, bindMode: bindMode);
			// ErrorEnabled turns true only when the error string has content: null or "" gives
			// false, "Required" gives true.
			set.BindProperty(target, "ErrorEnabled", errorSource,
				NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: MvxBindingMode.OneWay);

			// With isErrorMessageHidden set, the control can still show an error state through
			// ErrorEnabled while the message text itself is never bound.
			if (!isErrorMessageHidden)
			{
				set.BindProperty(target, "Error", errorSource, bindMode: MvxBindingMode.OneWay);
			}

			return set;
		}

		/// <summary>
		/// Plain string-to-text binding through MvxTextViewTextTargetBinding, with no converter, so
		/// the source must already be a string.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TextView target,
			Expression<Func<TSource, string>> sourceExpression,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
				.To(sourceExpression)
				.Mode(bindMode);

			return set;
		}

		/// <summary>
		/// Text binding for non-string sources; the converter turns TSourceProperty into a string
		/// and the fallback string is used when the binding has no usable source value. A null
		/// fallback is passed straight to WithFallback here, unlike the BindProperty helper, which
		/// skips it.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TextView target,
			Expression<Func<TSource, TSourceProperty>> sourceText,
			ValueConverter<TSourceProperty, string> converter,
			object converterParameter = null,
			string fallback = null,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
				.To(sourceText).WithConversion(converter, converterParameter)
				.Mode(bindMode)
				.WithFallback(fallback);

			return set;
		}

		/// <summary>
		/// Binds text through TextViewTextWithLinksBinding, which the name indicates handles links
		/// in the text; mode defaults to the binding's own default.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithLinks<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TextView target,
			Expression<Func<TSource, string>> sourceText,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewTextWithLinksBinding(v))
				.To(sourceText)
				.Mode(bindMode);

			return set;
		}

		/// <summary>
		/// Binds the IsSelected property of a SelectableTradeButton subtype through a bool
		/// converter. Because it uses the generic Bind&lt;TChildTarget&gt; with a property lambda,
		/// MvvmCross resolves the target by property name rather than by a custom factory.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelected
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceExpression,
			ValueConverter<TSourceProperty, bool> converter,
			MvxBindingMode mvxBindingMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : SelectableTradeButton
		{
			set.Bind<TChildTarget>(target)
				.For(btn => btn.IsSelected)
				.To(sourceExpression)
				.Mode(mvxBindingMode)
				.WithConversion(converter);

			return set;
		}

		/// <summary>
		/// Text binding that takes a plain Func instead of a ValueConverter; the Func is wrapped in
		/// ExpressionConverter so it can sit in the converter slot. TChildTargetProperty is the
		/// converted type, which the text binding then receives.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceText,
			Func<TSourceProperty, TChildTargetProperty> convertExpression,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
				.To(sourceText)
				.WithConversion(new ExpressionConverter<TSourceProperty, TChildTargetProperty>(convertExpression))
				.Mode(bindMode);

			return set;
		}

		/// <summary>
		/// Binds a bool to TrueToBoldBinding on a TextView; no converter or mode is given, so the
		/// raw bool reaches the binding in its default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTrueToBold
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> sourceText)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TrueToBoldBinding(v))
				.To(sourceText);
			return set;
		}

		/// <summary>
		/// Binds the target's Enabled property by name, so it works for any class exposing Enabled,
		/// not only Android views.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnability
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> sourceValue,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			return set.BindProperty(target, "Enabled", sourceValue, bindMode: bindMode);
		}

		/// <summary>
		/// Binds a UI-thread collection of hyperlink view models to a TextView through
		/// HyperlinkUIThreadCollectionBinding; the source must be that exact collection type, not
		/// any IEnumerable.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHyperlinks
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TextView target,
			Expression<Func<TSource, UIThreadCollection<IHyperlinkViewModel>>> sourceExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new HyperlinkUIThreadCollectionBinding(v))
				.To(sourceExpression);

			return set;
		}

		/// <summary>
		/// Binds the checked state of a CompoundButton subtype through a generic checked binding
		/// typed to TChildTarget. The optional bool-to-bool converter is handed to WithConversion
		/// as given, null included.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> sourceProperty,
			MvxBindingMode bindMode = MvxBindingMode.Default,
			ValueConverter<bool, bool> converter = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : CompoundButton
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxCompoundButtonCheckedTargetBinding2<TChildTarget>(v))
				.To(sourceProperty)
				.Mode(bindMode)
				.WithConversion(converter);

			return set;
		}

		/// <summary>
		/// Overload for IndeterminateCheckBox: a nullable bool source is bound to its State
		/// property by name, so null can reach the control as a third state value.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			IndeterminateCheckBox target,
			Expression<Func<TSource, bool?>> sourceProperty,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			return set.BindProperty(target, "State", sourceProperty, bindMode: bindMode);
		}

		/// <summary>
		/// Binds the switch's IsHighlightingRightOption in OneWayToSource mode: changes on the view
		/// are written into the source through the converter, and the view-model value is never
		/// pushed back onto the switch.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTwoSideSwitch<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> isHighlightingRightOptionSource,
			ValueConverter<TSourceProperty, bool> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TwoSideSwitch
		{
			return set.BindProperty(target, v => v.IsHighlightingRightOption, isHighlightingRightOptionSource, converter: converter,
				bindMode: MvxBindingMode.OneWayToSource);
		}

		/// <summary>
		/// Binds ItemsSource of a decorated recycler view to any IEnumerable source; the mode is
		/// spelled out as Default, which leaves the direction to the target binding.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindItemsSource
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			DecoratedRecyclerViewBase target,
			Expression<Func<TSource, IEnumerable>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			return set.BindProperty(target, v => v.ItemsSource, source, bindMode: MvxBindingMode.Default);
		}

		/// <summary>
		/// Binds a command to DecoratedRecyclerView through ScrolledToBottomBinding; this overload
		/// accepts only DecoratedRecyclerView, not the base class used by the other list helpers.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindScrolledToBottom<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			DecoratedRecyclerView target,
			Expression<Func<TSource, IMobileCommand>> sourceExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ScrolledToBottomBinding(v))
				.To(sourceExpression);

			return set;
		}

		/// <summary>
		/// Binds a recycler view's FooterDataContext by name to any INotifyPropertyChanged source,
		/// without converter or fallback.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindFooterContext
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, INotifyPropertyChanged>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : DecoratedRecyclerViewBase
		{
			return set.BindProperty(target, "FooterDataContext", source);
		}

		/// <summary>
		/// Counterpart to BindFooterContext for the HeaderDataContext property, with the same
		/// rules.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHeaderContext
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, INotifyPropertyChanged>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : DecoratedRecyclerViewBase
		{
			return set.BindProperty(target, "HeaderDataContext", source);
		}

		/// <summary>
		/// Binds the ExpandableCollectionAdapter property by name; the view model supplies the
		/// adapter object itself, not a plain items list.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindExpandableItemsSource<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			DecoratedExpandableRecyclerView target,
			Expression<Func<TSource, IExpandableCollectionAdapter>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			return set.BindProperty(target, "ExpandableCollectionAdapter", source);
		}

		/// <summary>
		/// Core string-named binding helper that most by-name methods above call. It builds the
		/// description with the given mode and adds the converter and fallback only when each is
		/// non-null, so a null fallback means none is set rather than a null fallback value.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			string propertyName,
			Expression<Func<TSource, TSourceProperty>> source,
			IValueConverter converter = null,
			object converterParameter = null,
			object fallback = null,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			// The description is kept only to add the optional parts; it is already in the set, so
			// the method returns the set, not the description.
			var description = set.Bind(target).For(propertyName).To(source).Mode(bindMode);

			// converterParameter is ignored when converter is null, since it is only passed along
			// with WithConversion.
			if (converter != null)
			{
				description.WithConversion(converter, converterParameter);
			}

			if (fallback != null)
			{
				description.WithFallback(fallback);
			}

			return set;
		}

		/// <summary>
		/// Binds one target property, named by string, to several source expressions merged by an
		/// IMvxValueCombiner; the mode is forced to one-way, so the combined value is never written
		/// back.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindManyProperties<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			string propertyName,
			IMvxValueCombiner combiner,
			params Expression<Func<TSource, object>>[] properties)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			set.Bind(target)
				.For(propertyName)
				.Mode(MvxBindingMode.OneWay)
				.ByCombining(combiner, properties);

			return set;
		}

		/// <summary>
		/// Typed-target variant of BindProperty: the target property comes from a lambda and the
		/// converter is typed from TSourceProperty to TChildTargetProperty. There is no fallback
		/// parameter; a null converter leaves the value unconverted, which then has to match the
		/// target type.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TChildTarget, TChildTargetProperty>> propertyExpression,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, TChildTargetProperty> converter,
			object converterParameter = null,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			var description = set.Bind(target).For(propertyExpression).To(source).Mode(bindMode);

			if (converter != null)
			{
				description.WithConversion(converter, converterParameter);
			}

			return set;
		}

		/// <summary>
		/// Binding with no converter at all: the source and target share TChildTargetProperty, so a
		/// mismatch is a compile error rather than a runtime failure.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TChildTarget,
			TChildTargetProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TChildTarget, TChildTargetProperty>> targetPropertyExpression,
			Expression<Func<TSource, TChildTargetProperty>> sourcePropertyExpression,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			set.Bind(target).For(targetPropertyExpression).To(sourcePropertyExpression).Mode(bindMode);

			return set;
		}

		/// <summary>
		/// Sets a TextView's text color from a resource id computed by the converter; one-way only.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource,
			TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int> converter,
			object converterParameter = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
				.To(sourceProperty)
				.WithConversion(converter, converterParameter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Binds a bool to TextViewIsSelectedFontFamilyBinding one-way; no converter is used, so
		/// the binding receives the bool directly.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelectedFontFamily<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TextView target,
			Expression<Func<TSource, bool>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v))
				.To(sourceProperty)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Sets text color from a ready Android Color made by the converter. No mode is set here,
		/// unlike the resource-id variant, which forces one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColor<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, Android.Graphics.Color> converter,
			object converterParameter = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
				.To(sourceProperty)
				.WithConversion(converter, converterParameter);

			return set;
		}

		/// <summary>
		/// Resource-id text color fed by several source expressions through a combiner; the
		/// combiner's output is used as the resource id. No mode is set, so the binding's default
		/// applies.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			IMvxValueCombiner combiner,
			params Expression<Func<TSource, object>>[] properties)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
				.ByCombining(combiner, properties);

			return set;
		}

		/// <summary>
		/// Binds a nullable bool to a DrawerLayout through DrawerLayoutVisibilityBinding in two-way
		/// mode, so the drawer binding can both read and write the view-model value; the nullable
		/// type allows a null value in either direction.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawerLayoutVisibility
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool?>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : DrawerLayout
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new DrawerLayoutVisibilityBinding(v))
				.To(sourceProperty)
				.TwoWay();

			return set;
		}

		/// <summary>
		/// Binds a string to a WebView through UrlBinding; HtmlContentBinding below is the variant
		/// for markup supplied as a string.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindUrl<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, string>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : WebView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new UrlBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds a string to a WebView through HtmlContentBinding, with the binding's default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHtmlContent<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, string>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : WebView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new HtmlContentBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds a whole chart protection view model, rather than a single value, to a
		/// FakeProtectionDetailsView through ProtectionDirtyPriceBinding.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IChartProtectionViewModel>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : FakeProtectionDetailsView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ProtectionDirtyPriceBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds a bounds view model to any class implementing IViewWithBounds through
		/// ViewBoundsBinding; the target need not be an Android View.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBounds<
			TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IBoundsViewModel>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class, IViewWithBounds
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ViewBoundsBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds a nullable index to a decorated recycler view through IndexToScrollBinding; the
		/// nullable type lets the view model supply no index at all.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIndexToScroll<
			TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, int?>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : DecoratedRecyclerViewBase
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new IndexToScrollBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Sets a view background from a resource id produced by the converter. Unlike the image
		/// and icon resource helpers, no one-way mode is forced here.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundResourceId
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int> converter,
			object converterParameter = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new BackgroundResourceIdBinding(v))
				.To(sourceProperty)
				.WithConversion(converter, converterParameter);

			return set;
		}

		/// <summary>
		/// Binds a Color value (the non-Android Color type, as the Android.Graphics.Color
		/// qualification elsewhere shows) to a view background through BackgroundPclColorBinding,
		/// without a converter.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundToPclColor
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, Color>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new BackgroundPclColorBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Tints an ImageView from a resource id computed by the converter; one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromResourceId<TOwningTarget, TSource,
			TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			ImageView target,
			Expression<Func<TSource, TSourceProperty>> sourceExpression,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageTintFromResourceIdBinding(v))
				.To(sourceExpression)
				.WithConversion(converter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Binds both hint colors of an IncrementableNumericControl with one shared converter,
		/// which turns the source Color into Android.Graphics.Color. Each call goes through the
		/// typed BindProperty overload with the default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
			BindIncrementableNumericControlHintColors<TOwningTarget, TSource, TChildTarget>(
				this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
				TChildTarget target,
				Expression<Func<TSource, Color>> defaultHintColorSourceProperty,
				Expression<Func<TSource, Color>> activeHintColorSourceProperty,
				ValueConverter<Color, Android.Graphics.Color> converter)
				where TOwningTarget : class, IMvxBindingContextOwner
				where TChildTarget : IncrementableNumericControl
		{
			set.BindProperty(target, v => v.DefaultHintColor, defaultHintColorSourceProperty, converter);
			set.BindProperty(target, v => v.ActiveHintColor, activeHintColorSourceProperty, converter);

			return set;
		}

		/// <summary>
		/// Binds a source Color to a TextView's text color through
		/// TextViewTextColorToPclColorBinding, with no converter.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorToPclColor
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, Color>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : TextView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new TextViewTextColorToPclColorBinding(v))
				.To(sourceProperty);
			return set;
		}

		/// <summary>
		/// Binds a command through SingleClickAndEnabilityBinding; it sits alongside the plain and
		/// skip-quick-click variants, and callers choose among them by binding class.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindSingleClickAndEnability
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> commandExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new SingleClickAndEnabilityBinding(v))
				.To(commandExpression);

			return set;
		}

		/// <summary>
		/// Binds a command to a double tap through DoubleClickBinding, any View subtype being
		/// allowed.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDoubleClick
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> commandExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new DoubleClickBinding(v))
				.To(commandExpression);

			return set;
		}

		/// <summary>
		/// Image resource binding where the converter yields int?, so a source value can map to no
		/// resource id at all; it shares ImageResourceFromIdBinding with the int overload below.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource,
			TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int?> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v))
				.To(sourceProperty)
				.WithConversion(converter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Same as the overload above but with a non-nullable int converter; C# picks between them
		/// by the converter's type argument.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource,
			TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v))
				.To(sourceProperty)
				.WithConversion(converter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Binds raw image bytes to an ImageView through ImageViewFromByteArrayBinding, one-way, so
		/// the view never writes bytes back.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageFromByteArray<TOwningTarget, TSource,
			TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, byte[]>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageViewFromByteArrayBinding(v))
				.To(sourceProperty)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Binds a broker logo object to an ImageView through ImageFromPlatformImageWrapperBinding,
		/// one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageFromPlatformImageWrapper<TOwningTarget,
			TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IBrokerLogo>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageFromPlatformImageWrapperBinding(v))
				.To(sourceProperty)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Sets an ImageView drawable through MvvmCross's MvxImageViewDrawableTargetBinding from a
		/// drawable id produced by the converter; one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty,
			TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, int> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v))
				.To(sourceProperty)
				.WithConversion(converter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Same drawable binding but takes a Func, wrapped in ExpressionConverter so it fills the
		/// converter slot; for example a function mapping true to one drawable id and false to
		/// another.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource,
			TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			Func<TSourceProperty, int> convertExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v))
				.To(sourceProperty)
				.WithConversion(new ExpressionConverter<TSourceProperty, int>(convertExpression))
				.OneWay();

			return set;
		}

		/// <summary>
		/// Tints an ImageView with an Android Color produced by the converter; one-way.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromColor
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> sourceProperty,
			ValueConverter<TSourceProperty, Android.Graphics.Color> converter)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ImageView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ImageTintFromColorBinding(v))
				.To(sourceProperty)
				.WithConversion(converter)
				.OneWay();

			return set;
		}

		/// <summary>
		/// Visibility from any source type via a Func returning bool; VisibilityExpressionConverter
		/// turns that bool into a view state. No fallback is set here, unlike the two overloads
		/// below.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource,
			TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> source,
			Func<TSourceProperty, bool> convertExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
				.To(source)
				.WithConversion(new VisibilityExpressionConverter<TSourceProperty>(convertExpression));

			return set;
		}

		/// <summary>
		/// Bool visibility: true shows the view and false hides it with Gone. When the caller
		/// passes no fallback, Gone is used, so a source that cannot be resolved leaves the view
		/// hidden.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> source,
			object fallback = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
				.To(source)
				.WithConversion(TrueToVisibleFalseToGoneConverter.Instance)
				.WithFallback(fallback ?? ViewStates.Gone);

			return set;
		}

		/// <summary>
		/// Visibility with a caller-made ViewStates converter and parameter; as with the bool
		/// overload, a missing fallback becomes Gone.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility
			<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, TSourceProperty>> source,
			ValueConverter<TSourceProperty, ViewStates> converter,
			object converterParameter = null,
			object fallback = null)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
				.To(source)
				.WithConversion(converter, converterParameter)
				.WithFallback(fallback ?? ViewStates.Gone);

			return set;
		}

		/// <summary>
		/// Drives visibility from a command through VisibilityFromCommandExecutabilityBinding, with
		/// no converter.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibilityFromCommandExecutability
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new VisibilityFromCommandExecutabilityBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Inverted bool visibility: true gives Gone and false gives Visible. No fallback is set,
		/// so this overload does not get the default Gone fallback of BindVisibility.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindInvertedVisibility
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, bool>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
				.To(source)
				.WithConversion(FalseToVisibleTrueToGoneConverter.Instance);
			return set;
		}

		/// <summary>
		/// One-way binding that hands each value to the caller's action through
		/// AndroidOneWayActionSetToNullAfterBindingBinding; unlike BindOneWay, TValue must be a
		/// reference type, and the target must be a Java-backed object.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose
			<TOwningTarget, TSource, TChildTarget, TValue>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Action<TChildTarget, TValue> action,
			Expression<Func<TSource, TValue>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class, IJavaObject
			where TValue : class
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(v, action))
				.To(source)
				.OneWay();
			return set;
		}

		/// <summary>
		/// General one-way binding for Java-backed targets: each new source value is passed to the
		/// action, for example (v, value) =&gt; v.Max = value, so no target property name is
		/// needed.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget,
			TValue>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Action<TChildTarget, TValue> action,
			Expression<Func<TSource, TValue>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class, IJavaObject
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(v, action))
				.To(source)
				.OneWay();
			return set;
		}

		/// <summary>
		/// Combines two typed sources with a two-input combiner and passes the result to the
		/// action, one-way. ToObjectExpression converts each typed expression to the
		/// object-returning form that ByCombining takes.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayCombining<TOwningTarget, TSource,
			TChildTarget, TSourceProperty1, TSourceProperty2, TTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Action<TChildTarget, TTarget> action,
			MvxValueCombiner<TSourceProperty1, TSourceProperty2, TTarget> combiner,
			Expression<Func<TSource, TSourceProperty1>> sourceExpression1,
			Expression<Func<TSource, TSourceProperty2>> sourceExpression2)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class, IJavaObject
		{
			// The fallback is default(TTarget), so when the combined value is unavailable the
			// action receives null for reference types or zero or false for value types.
			set.Bind(target)
				.ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TTarget>(v, action))
				.ByCombining(combiner,
					sourceExpression1.ToObjectExpression(), sourceExpression2.ToObjectExpression())
				.WithFallback(default(TTarget))
				.OneWay();
			return set;
		}

		/// <summary>
		/// Binds a ComboBox's ItemsSource and SelectedItem by name, each in the default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBox
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			ComboBox target,
			Expression<Func<TSource, IEnumerable>> itemsSource,
			Expression<Func<TSource, object>> selectedItem)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// Items are bound before the selected item, so the selection description follows the
			// items description in the set.
			set.BindProperty(target, "ItemsSource", itemsSource);
			set.BindProperty(target, "SelectedItem", selectedItem);

			return set;
		}

		/// <summary>
		/// Same pair of bindings as BindComboBox, for ComboBoxWithMultipleLayouts.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithMultipleLayouts
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			ComboBoxWithMultipleLayouts target,
			Expression<Func<TSource, IEnumerable>> itemsSource,
			Expression<Func<TSource, object>> selectedItem)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.BindProperty(target, "ItemsSource", itemsSource);
			set.BindProperty(target, "SelectedItem", selectedItem);

			return set;
		}

		/// <summary>
		/// Binds items, selection, footer context and footer click by name; Enabled is bound only
		/// when an enability expression is given, so omitting it leaves the control's enabled state
		/// untouched.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithFooter
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			ComboBoxWithFooter target,
			Expression<Func<TSource, IEnumerable>> itemsSource,
			Expression<Func<TSource, object>> selectedItem,
			Expression<Func<TSource, object>> footerContext,
			Expression<Func<TSource, object>> footerClick,
			Expression<Func<TSource, object>> enability = null ) 
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.BindProperty(target, "ItemsSource", itemsSource);
			set.BindProperty(target, "SelectedItem", selectedItem);
			set.BindProperty(target, "FooterDataContext", footerContext);
			set.BindProperty(target, "FooterClick", footerClick);

			if (enability != null)
			{
			set.BindProperty(target, "Enabled", enability);
			}
			return set;
		}

		/// <summary>
		/// Validation pair for a decimal value: Error reads vm.Errors[propertyName] one-way and
		/// Value is bound in the default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			IncrementableNumericControl target,
			string propertyName,
			Expression<Func<TSource, decimal>> propertyExpression)
			where TSource : IViewModelWithValidation
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// Binds the error first, keyed by the caller-supplied propertyName rather than a name
			// read from the expression, so the key must match what the view model stores in
			// Errors.
			set.Bind(target).For("Error")
				.To<string>(vm => vm.Errors[propertyName])
				.OneWay();
			set.Bind(target).For("Value").To<decimal>(propertyExpression);

			return set;
		}

		/// <summary>
		/// Validation binding for an IncrementableNumericControl with any value type. A missing
		/// error source is derived from the value expression's property name, StepSize is bound
		/// only when supplied, and Value goes through BindProperty so a null converter or fallback
		/// is skipped.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation
			<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			IncrementableNumericControl target,
			Expression<Func<TSource, TSourceProperty>> valueSource,
			Expression<Func<TSource, string>> errorSource = null,
			Expression<Func<TSource, decimal>> stepSizeSource = null,
			ValueConverter<TSourceProperty, decimal> converter = null,
			object converterParameter = null,
			object fallback = null,
			MvxBindingMode bindMode =  MvxBindingMode.Default)
			where TSource : IViewModelWithValidation
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// For example valueSource vm => vm.Volume with no error source gives the key "Volume",
			// so Error follows vm.Errors["Volume"].
			if (errorSource == null)
			{
				var valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
				errorSource = vm => vm.Errors[valuePropertyName];
			}

			set.Bind(target).For("Error").To(errorSource).OneWay();

			if (stepSizeSource != null)
			{
				set.Bind(target).For("StepSize").To(stepSizeSource).OneWay();
			}

			set.BindProperty(target, "Value", valueSource, converter: converter, converterParameter : converterParameter,
				fallback: fallback, bindMode: bindMode);

			return set;
		}

		/// <summary>
		/// Same steps as the overload above for MaterialIncrementableNumericControl: derived or
		/// explicit error source, optional one-way StepSize, then Value through BindProperty.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation
			<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MaterialIncrementableNumericControl target,
			Expression<Func<TSource, TSourceProperty>> valueSource,
			Expression<Func<TSource, string>> errorSource = null,
			Expression<Func<TSource, decimal>> stepSizeSource = null,
			ValueConverter<TSourceProperty, decimal> converter = null,
			object converterParameter = null,
			object fallback = null,
			MvxBindingMode bindMode = MvxBindingMode.Default)
			where TSource : IViewModelWithValidation
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			if (errorSource == null)
			{
				var valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
				errorSource = vm => vm.Errors[valuePropertyName];
			}

			set.Bind(target).For("Error").To(errorSource).OneWay();

			if (stepSizeSource != null)
			{
				set.Bind(target).For("StepSize").To(stepSizeSource).OneWay();
			}

			set.BindProperty(target, "Value", valueSource, converter: converter, converterParameter: converterParameter,
				fallback: fallback, bindMode: bindMode);

			return set;
		}

		/// <summary>
		/// Binds MaxDigitsAfterDot one-way, so formatting precision follows the view model and is
		/// never written back.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindMaxDigitsAfterDot<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			IncrementableNumericControl control,
			Expression<Func<TSource, int>> maxDigitsSource)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(control).For(c => c.MaxDigitsAfterDot).To(maxDigitsSource).OneWay();
			return set;
		}

		/// <summary>
		/// Validation binding for NumericControl. The error key comes from the value expression's
		/// name and is bound one-way; the value goes to InitialValue, two-way unless the caller
		/// picks another mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidation
			<TOwningTarget, TSource, TSourceProperty>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			NumericControl target,
			Expression<Func<TSource, TSourceProperty>> valueSource,
			object fallback = null,
			MvxBindingMode bindMode = MvxBindingMode.TwoWay)
			where TSource : IViewModelWithValidation
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			var valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);

			set.Bind(target).For("Error").To<string>(vm => vm.Errors[valuePropertyName]).OneWay();
			set.BindProperty(target, "InitialValue", valueSource, fallback: fallback, bindMode: bindMode);

			return set;
		}

		/// <summary>
		/// Adds the MaxDigitsAfterDot binding to the set first, then the error and InitialValue
		/// bindings through BindNumericWithValidation, so the digit limit sits ahead of the value
		/// in the set.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidationAndFormat
			<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			NumericControl target,
			Expression<Func<TSource, decimal>> valueSource,
			Expression<Func<TSource, int>> maxDigitsSource,
			object fallback = null,
			MvxBindingMode bindMode = MvxBindingMode.TwoWay)
			where TSource : IViewModelWithValidation
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target).For(c => c.MaxDigitsAfterDot).To(maxDigitsSource).OneWay();
			return set.BindNumericWithValidation(target, valueSource, fallback, bindMode);
		}

		/// <summary>
		/// Binds a nullable int to ProgressBarCanvasView.Value one-way; the source may be null,
		/// which reaches the view's Value as is.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TTarget, TSource> BindProgressBarValue<TTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TTarget, TSource> bindingSet,
			ProgressBarCanvasView progressBar,
			Expression<Func<TSource, int?>> valueSource)
			where TTarget : class, IMvxBindingContextOwner
		{
			bindingSet.Bind(progressBar).For(v => v.Value).To(valueSource).OneWay();
			return bindingSet;
		}

		/// <summary>
		/// Binds a SeekBar's maximum and progress. Max is set one-way through an action, and
		/// progress is bound two-way through SeekBarProgressTargetBinding, so dragging writes back
		/// to the value source.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			SeekBar target,
			Expression<Func<TSource, int>> valueSourceExpression,
			Expression<Func<TSource, int>> maxValueSourceExpression)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			// Max is added to the set before progress, so when the set is applied the maximum
			// binding comes first.
			set.BindOneWay(target, (v, value) => v.Max = value, maxValueSourceExpression);

			set.Bind(target)
				.ForTargetBindingFactory(v => new SeekBarProgressTargetBinding(v))
				.To(valueSourceExpression)
				.TwoWay();

			return set;
		}

		/// <summary>
		/// Drives a view's enabled state from a command through
		/// EnabilityFromCommandExecutabilityBinding, without binding the click.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnabilityFromCommandExecutability
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, IMobileCommand>> sourceCommand)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : View
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new EnabilityFromCommandExecutabilityBinding(v))
				.To(sourceCommand);

			return set;
		}

		/// <summary>
		/// Binds any Android Color property of the target, picked by lambda, from a source Color
		/// through PclColorToAndroidColorConverter in the default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindPclColor
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TChildTarget, Android.Graphics.Color>> propertyExpression,
			Expression<Func<TSource, Color>> source)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : class
		{
			set.BindProperty(target, propertyExpression, source, PclColorToAndroidColorConverter.Instance);
			return set;
		}

		/// <summary>
		/// Binds a string to a LottieAnimationView through LottieAnimationBinding, with no
		/// converter, in the binding's default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindAnimation
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, string>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : LottieAnimationView
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new LottieAnimationBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds an int to a standard ProgressBar through ProgressBarValueBinding; the generic
		/// TChildTarget overload accepts ProgressBar subclasses too.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue
			<TOwningTarget, TSource, TChildTarget>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			TChildTarget target,
			Expression<Func<TSource, int>> sourceProperty)
			where TOwningTarget : class, IMvxBindingContextOwner
			where TChildTarget : ProgressBar
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new ProgressBarValueBinding(v))
				.To(sourceProperty);

			return set;
		}

		/// <summary>
		/// Binds a MapCoordinate to a MapView through GoogleMapBinding, with no converter, in the
		/// binding's default mode.
		/// </summary>
		public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindCoordinate<TOwningTarget, TSource>(
			this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
			MapView target,
			Expression<Func<TSource, MapCoordinate>> coordinateSource)
			where TOwningTarget : class, IMvxBindingContextOwner
		{
			set.Bind(target)
				.ForTargetBindingFactory(v => new GoogleMapBinding(v))
				.To(coordinateSource);

			return set;
		}
	}
}
