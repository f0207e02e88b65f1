/*
 * Shows one deal's info card by binding an `IDealDetailsInfoCardViewModel` to views in the
 * `layout_deal_details_info_card` layout. `CreateBindings` connects the value text views, the
 * status text colour, row visibility and two lists of offsetting deals. `Localize` fills in the
 * fixed title and dash texts. Each view property calls `FindViewById` every time it is read, so
 * the views must already exist in the inflated layout before bindings or localization use them.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Deals;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info;

/// <summary>
/// The `Register` name gives this class a fixed Java type name, which is the name Android layouts
/// and Java code use to refer to it.
/// </summary>
[Register("mirinex.DealDetailsInfoCardView")]
public class DealDetailsInfoCardView : BindableView<DealDetailsInfoCardView, IDealDetailsInfoCardViewModel>
{
	/// <summary>
	/// The attribute set is optional, so the view can be built from code or inflated from a layout.
	/// </summary>
	public DealDetailsInfoCardView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet)
	{

	}

	/// <summary>
	/// The base class uses this layout resource id to inflate the card's content.
	/// </summary>
	protected override int LayoutId => Resource.Layout.layout_deal_details_info_card;


	protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsInfoCardView, IDealDetailsInfoCardViewModel> bindingSet)
	{
		// The base bindings are set up first, and this view's bindings are then added to the same
		// binding set.
		base.CreateBindings(bindingSet);

		// The status label gets its text from `StatusString` and its colour from `StatusValue`,
		// which `DealStatusToColorConverter` maps to a colour resource. The closing dash's
		// visibility combines `ClosingDealsViewModel.IsEmpty` with `AreClosingDealsVisible`. The
		// closed-by side uses Invisible rather than Gone, so those views keep their layout space.
		// For example, an empty closed-by list shows the dash and makes its recycler invisible,
		// and a non-empty list does the reverse. An empty closing list sets its recycler to Gone.
		bindingSet
			.BindText(DealIdValueTextView, model => model.DealID)

			.BindText(StatusValueTextView, model => model.StatusString)
			.BindTextColorResourceId(StatusValueTextView, model => model.StatusValue, DealStatusToColorConverter.Instance)

			.BindText(RequestingOrderValueTextView, model => model.RequestingOrder)
			.BindText(ResultingPositionValueTextView, model => model.ResultingPosition)
			.BindText(PositionImpactValueTextView, model => model.PositionImpact)

			.BindText(ChannelValueTextView, model => model.Channel)
			.BindText(LabelValueTextView, model => model.Label)
			.BindText(CommentValueTextView, model => model.Comment)
			.BindVisibility(ChannelGroup, model => model.IsChannelVisible)

			.BindOneWayCombining(ClosingDashTextView, static (view, value) => view.Visibility = value, BooleanAndVisibilityCombiner.TrueToVisibleFalseToGone, model => model.ClosingDealsViewModel.IsEmpty, model=>model.AreClosingDealsVisible)
			.BindVisibility(ClosedByDashTextView, model => model.ClosedByDealsViewModel.IsEmpty, TrueToVisibleFalseToInvisibleConverter.Instance)

			.BindVisibility(ClosingOffsetsRecyclerView, model => model.ClosingDealsViewModel.IsEmpty, FalseToVisibleTrueToGoneConverter.Instance)
			.BindVisibility(ClosedByOffsetsRecyclerView, model => model.ClosedByDealsViewModel.IsEmpty, TrueToInvisibleFalseToVisibleConverter.Instance)

			.BindVisibility(ClosingTitleTextView, model => model.AreClosingDealsVisible);


		// Both lists use the same view holder type for offset deals, and their creators are set
		// before the items-source bindings below.
		ClosingOffsetsRecyclerView.SetViewHolderCreator((itemView, context) => new DealDetailsOffsettedDealViewHolder(itemView, context));
		ClosedByOffsetsRecyclerView.SetViewHolderCreator((itemView, context) => new DealDetailsOffsettedDealViewHolder(itemView, context));

		// Each list is bound to the `OffsetViewModels` of its own sub-view-model, which also
		// supplies the `IsEmpty` flag used for the visibility bindings above.
		bindingSet
			.BindItemsSource(ClosingOffsetsRecyclerView, model => model.ClosingDealsViewModel.OffsetViewModels)
			.BindItemsSource(ClosedByOffsetsRecyclerView, model => model.ClosedByDealsViewModel.OffsetViewModels);
	}

	/// <summary>
	/// Only texts that do not depend on the view model are set here, after the base class has done
	/// its own localization.
	/// </summary>
	protected override void Localize()
	{
		base.Localize();

		CardTitleView.Text = LocalizedStrings.MobileStrings.Info;

		DealIdTitleTextView.Text = LocalizedStrings.MobileStrings.DealID;
		StatusTitleTextView.Text = LocalizedStrings.MobileStrings.Status;

		RequestingOrderTitleTextView.Text = LocalizedStrings.MobileStrings.RequestingOrder;
		ResultingPositionTitleTextView.Text = LocalizedStrings.MobileStrings.ResultingPosition;

		ChannelTitleTextView.Text = LocalizedStrings.MobileStrings.Channel;
		LabelTitleTextView.Text = LocalizedStrings.MobileStrings.Label;
		CommentTitleTextView.Text = LocalizedStrings.MobileStrings.Comment;

		PositionImpactTitleTextView.Text = LocalizedStrings.MobileStrings.PositionImpact;

		ClosingTitleTextView.Text = LocalizedStrings.MobileStrings.Closing;
		ClosedByTitleTextView.Text = LocalizedStrings.MobileStrings.ClosedBy;

		// Both dash views get the same text, and the bindings decide which of them are shown.
		ClosingDashTextView.Text = LocalizedStrings.MobileStrings.Dash;
		ClosedByDashTextView.Text = LocalizedStrings.MobileStrings.Dash;
	}


	/// <summary>
	/// There is no cached field behind these properties, so every access does a new lookup by
	/// resource id.
	/// </summary>
	private TextView CardTitleView => FindViewById<TextView>(Resource.Id.card_title_text_view);


	private TextView DealIdTitleTextView => FindViewById<TextView>(Resource.Id.deal_id_title_text_view);
	private TextView DealIdValueTextView => FindViewById<TextView>(Resource.Id.deal_id_value_text_view);

	private TextView StatusTitleTextView => FindViewById<TextView>(Resource.Id.status_title_text_view);
	private TextView StatusValueTextView => FindViewById<TextView>(Resource.Id.status_value_text_view);


	private TextView ClosedByTitleTextView => FindViewById<TextView>(Resource.Id.closed_by_title_text_view);
	private TextView ClosingTitleTextView => FindViewById<TextView>(Resource.Id.closing_title_text_view);

	private TextView RequestingOrderTitleTextView => FindViewById<TextView>(Resource.Id.requesting_order_title_text_view);
	private TextView RequestingOrderValueTextView => FindViewById<TextView>(Resource.Id.requesting_order_value_text_view);

	private TextView ResultingPositionTitleTextView => FindViewById<TextView>(Resource.Id.resulting_position_title_text_view);
	private TextView ResultingPositionValueTextView => FindViewById<TextView>(Resource.Id.resulting_position_value_text_view);

	private TextView PositionImpactTitleTextView => FindViewById<TextView>(Resource.Id.position_impact_title_text_view);
	private TextView PositionImpactValueTextView => FindViewById<TextView>(Resource.Id.position_impact_value_text_view);


	private TextView ChannelTitleTextView => FindViewById<TextView>(Resource.Id.channel_title_text_view);
	private TextView ChannelValueTextView => FindViewById<TextView>(Resource.Id.channel_value_text_view);

	private TextView CommentTitleTextView => FindViewById<TextView>(Resource.Id.comment_title_text_view);
	private TextView CommentValueTextView => FindViewById<TextView>(Resource.Id.comment_value_text_view);

	private TextView LabelTitleTextView => FindViewById<TextView>(Resource.Id.label_title_text_view);
	private TextView LabelValueTextView => FindViewById<TextView>(Resource.Id.label_value_text_view);


	/// <summary>
	/// A ConstraintLayout `Group` applies its visibility to every view it references, so the single
	/// `IsChannelVisible` binding shows or hides all of them together.
	/// </summary>
	private Group ChannelGroup => FindViewById<Group>(Resource.Id.channel_group);

	private TextView ClosedByDashTextView => FindViewById<TextView>(Resource.Id.closed_by_dash_text_view);
	private TextView ClosingDashTextView => FindViewById<TextView>(Resource.Id.closing_dash_text_view);

	/// <summary>
	/// Both lists are `DecoratedRecyclerView`s, which provides `SetViewHolderCreator` and the
	/// items-source binding used in `CreateBindings`.
	/// </summary>
	private DecoratedRecyclerView ClosedByOffsetsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.closed_by_recycler_view);
	private DecoratedRecyclerView ClosingOffsetsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.closing_recycler_view);
}
