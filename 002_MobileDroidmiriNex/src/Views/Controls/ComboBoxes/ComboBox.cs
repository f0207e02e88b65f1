/*
 * A dropdown selector for Android layouts: the control shows the current item through a template
 * and, when tapped, opens a modal ListPopupWindow whose rows come from an MvvmCross adapter.
 * Tapping a row makes the adapter raise ItemIndexClicked with the row's position. The control maps
 * that position to an element of ItemsSource, assigns SelectedItem, which rebuilds the shown view
 * and raises SelectedItemChanged, and then closes the popup. Layout attributes are read in the
 * constructor before inflation, because they choose the layout and configure the popup. The footer
 * variant adds one extra row after the data rows and reports taps on it through FooterClick.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// Registers the class with Java under this name so layout XML can declare it directly.
    /// </summary>
    [Register("ctrader.ComboBox")]
    public class ComboBox : ConstraintLayout
    {
        /// <summary>
        /// Multiplied by the display width to give a negative horizontal offset in fullscreen mode;
        /// on a 1080 px wide screen this gives (int)(-70.2) = -70.
        /// </summary>
        private const double HorizontalOffsetCoefficient = 0.065;
        /// <summary>
        /// Multiplied by the display height to give a negative vertical offset in fullscreen mode;
        /// on a 2000 px tall screen this gives -1000.
        /// </summary>
        private const double VerticalOffsetCoefficient = 0.5;
        private const double FullscreenPaddingCoefficient = 0.15;

        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        /// <summary>
        /// Protected so the footer subclass can subscribe to the popup's ItemClick on the same
        /// window instance.
        /// </summary>
        protected ListPopupWindow ListPopupWindow;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ComboBox");

        private GravityFlags _arrowImageViewGravity;
        private float? _dropDownHorizontalOffset;
        private float? _dropDownWidth;
        private bool _isUnderlined;
        private bool _occupyAllWidthSpaceWithSpacer;
        /// <summary>
        /// The setter compares this against new values by reference.
        /// </summary>
        private object _selectedItem;
        private int _selectedTemplateId;
        /// <summary>
        /// Built by the adapter's selected-item creator and placed in SelectedItemContainer; it
        /// stays null until a non-null item has been selected.
        /// </summary>
        private BaseListItemView _selectedView;
        private bool _useFullScreenDialog;
        private bool _useWhiteDropDownArrow;

        /// <summary>
        /// Constructor used by layout inflation; it supplies the plain adapter.
        /// </summary>
        public ComboBox(Context context, IAttributeSet attrs) : this(context, attrs, new ComboBoxAdapter(context))
        {
            _logger.Info("ComboBox ctor1");
        }

        /// <summary>
        /// The steps run in a fixed order. The adapter is assigned first because ProcessAttributes
        /// writes ItemTemplateId into it. Attributes are read before inflation because one of them
        /// selects the layout. The popup and bottom line are configured last, since they read
        /// attribute fields and inflated child views.
        /// </summary>
        protected ComboBox(Context context, IAttributeSet attrs, ComboBoxAdapter adapter) : base(context, attrs)
        {
            _logger.Info("ComboBox ctor2 started");

            Adapter = adapter;
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

            ProcessAttributes(context, attrs);

            // Select appropriate style of ComboBox view.
            var viewId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.view_combobox_occupy_whole_space : Resource.Layout.view_combobox;

            LayoutInflater.From(Context).NotNull()
                .Inflate(viewId, this, true);

            SetupPopup(context, attrs);
            SetupBottomLine();

            ListPopupWindow.SetAdapter(Adapter);

            // Closes the popup whenever the application is deactivated; OnDetachedFromWindow
            // removes this subscription.
            _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

            _logger.Info("ComboBox ctor2 finished");
        }

        /// <summary>
        /// Java peer constructor; it sets no adapter, popup or application-state subscription.
        /// </summary>
        protected ComboBox(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _logger.Info("ComboBox ctor3");
        }

        [JetBrains.Annotations.UsedImplicitly]
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Uses reference equality on object. Assigning the same instance again does
                // nothing, but an equal yet distinct instance rebuilds the view and raises the
                // event.
                if (_selectedItem == value)
                    return;

                InstanceLog($"Set {nameof(SelectedItem)} to {value.ToStringOrNullValue()}");
                _selectedItem = value;
                // When value is null, the previous selected view is kept, because
                // CreateSelectedViewIfNeeded returns early. Its DataContext is then cleared to
                // null below.
                CreateSelectedViewIfNeeded();

                if (_selectedView != null)
                    _selectedView.DataContext = _selectedItem;

                // Raised only after the displayed view already reflects the new item.
                SelectedItemChanged?.Raise(null);
            }
        }

        [SuppressMessage("NDepend", "ND1601:UnionAssignBetweenParentAndChild", Justification = "This method should be overriden in the base class")]
        [JetBrains.Annotations.UsedImplicitly]
        public IEnumerable ItemsSource
        {
            // The control keeps no list of its own; the adapter holds and serves the items.
            get => Adapter.ItemsSource;
            set
            {
                InstanceLog($"Set {nameof(ItemsSource)} to {value.ToStringOrNullValue()}");
                Adapter.ItemsSource = value;
            }
        }

        public ComboBoxAdapter Adapter { get; }

        /// <summary>
        /// Looked up on every access, so it is only valid after the layout has been inflated in the
        /// constructor.
        /// </summary>
        private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.combobox_selected_item_layout);

        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.combobox_arrow);

        private View BottomLine => FindViewById<View>(Resource.Id.combobox_bottom_line);

        private void SetupBottomLine()
        {
            // Gone rather than Invisible, so a hidden line takes no layout space.
            BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
        }

        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }

        [JetBrains.Annotations.UsedImplicitly]
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Runs on every attach. The white tint is applied only when the attribute asks for it, but
        /// gravity is always reapplied.
        /// </summary>
        private void SetupDropDownArrow()
        {
            if (_useWhiteDropDownArrow)
            {
                ImageViewCompat.SetImageTintList(ArrowImageView, Android.Content.Res.ColorStateList.ValueOf(Color.White));
                ArrowImageView.SetNonTransparent(Context);
            }
            ArrowImageView.UpdateGravity(_arrowImageViewGravity);
        }

        private void SetupPopup(Context context, IAttributeSet attrs)
        {
            // Anchored to this control so the list opens next to it.
            ListPopupWindow = new ListPopupWindow(Context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };

            // Width and offset are changed only when the matching attribute is present; otherwise
            // the ListPopupWindow defaults remain.
            if (_dropDownWidth.HasValue)
                ListPopupWindow.Width = (int) _dropDownWidth.Value;

            if (_dropDownHorizontalOffset.HasValue)
                ListPopupWindow.HorizontalOffset = (int) _dropDownHorizontalOffset.Value;

            ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

            ListPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ColorsCommonWhite));

            // Applied last so that fullscreen sizing overrides any width and horizontal offset
            // taken from the attributes.
            if (_useFullScreenDialog)
            {
                SetupFullScreenDialog();
            }
        }

        private void SetupFullScreenDialog()
        {
            // Uses the system display metrics, i.e. the whole screen, not this view's window.
            var displayMetrics = Android.Content.Res.Resources.System.DisplayMetrics;
            var displayHeight = displayMetrics.HeightPixels;
            var displayWidth = displayMetrics.WidthPixels;

            // On a 1080x2000 display this gives a 918x1700 popup, with vertical offset -1000 and
            // horizontal offset -70.
            ListPopupWindow.Width = (int)(displayWidth * 0.85);
            ListPopupWindow.Height = (int)(displayHeight * 0.85);
            ListPopupWindow.VerticalOffset = (int)(-displayHeight * VerticalOffsetCoefficient);
            ListPopupWindow.HorizontalOffset = (int)(-displayWidth * HorizontalOffsetCoefficient);
        }

        private void ProcessAttributes(Context context, IAttributeSet attrs)
        {
            // The using block disposes the attribute array after reading. Missing attributes fall
            // back to 0 for template ids and false for flags.
            using (var a = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBox))
            {
                Adapter.ItemTemplateId = a.GetResourceId(Resource.Styleable.ComboBox_listItemTemplate, 0);
                _selectedTemplateId = a.GetResourceId(Resource.Styleable.ComboBox_selectedItemTemplate, 0);
                // The arrow gravity string from XML is converted to GravityFlags here and applied
                // later, in SetupDropDownArrow.
                _arrowImageViewGravity = GravityFlagsParser.Parse(a.GetString(Resource.Styleable.ComboBox_arrowGravity));
                _useWhiteDropDownArrow = a.GetBoolean(Resource.Styleable.ComboBox_useWhiteDropDownArrow, false);
                _isUnderlined = a.GetBoolean(Resource.Styleable.ComboBox_underline, false);
                _dropDownWidth = a.GetNullableFloatDimension(Resource.Styleable.ComboBox_dropDownWidth);
                _dropDownHorizontalOffset = a.GetNullableFloatDimension(Resource.Styleable.ComboBox_dropDownHorizontalOffset);
                _useFullScreenDialog = a.GetBoolean(Resource.Styleable.ComboBox_fullscreenDialog, false);
                _occupyAllWidthSpaceWithSpacer = a.GetBoolean(Resource.Styleable.ComboBox_occupyAllWidthSpaceWithSpacer, false);
            }
        }

        /// <summary>
        /// The handler removes itself after the first dismissal. It is added only in SetupPopup, so
        /// later dismissals are not logged here.
        /// </summary>
        private void ListPopupWindowOnDismiss(object sender, EventArgs e)
        {
            InstanceLog("ListPopupWindowOnDismiss");
            ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }

        /// <summary>
        /// Prefixes the instance hash code so log lines from several combo boxes can be told apart.
        /// </summary>
        private void InstanceLog(string message)
        {
            _logger.Info($"{GetHashCode()} {message}");
        }

        /// <summary>
        /// The selection is applied before the popup closes, so SelectedItemChanged fires while the
        /// popup is still showing.
        /// </summary>
        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            InstanceLog($"item clicked, index: {itemIndex}");
            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        private void SetSelectedItem(int position)
        {
            // The position is resolved by enumerating ItemsSource. OfType<object> skips null
            // elements, and ElementAt throws when position is past the last remaining element.
            SelectedItem = ItemsSource.OfType<object>().ElementAt(position);
        }

        protected void ClosePopupIfShown()
        {
            InstanceLog("ClosePopupIfShown");
            // The guard makes this safe to call from deactivation, detach and item clicks whether
            // or not the popup is open.
            if (!ListPopupWindow.IsShowing)
                return;

            InstanceLog("Popup is shown, dismissing");
            ListPopupWindow.Dismiss();
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Ignores taps while the control is disabled or while the popup is already open.
            if (!Enabled || ListPopupWindow.IsShowing)
                return;

            InstanceLog("OnClick started");
            // NotNeeded keeps the soft keyboard out of the popup's way.
            ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _logger.Info("ShowPopup");
            ListPopupWindow.Show();
            // The popup's ListView only exists once the popup is showing, so the choice mode is
            // set after Show.
            ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

            // A selected item missing from ItemsSource gives a negative index, and the list then
            // keeps its default scroll position and highlight.
            var selectedPosition = ItemsSource.IndexOf(SelectedItem);
            InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, {nameof(SelectedItem)} = {SelectedItem.ToStringOrNullValue()}");

            if (selectedPosition >= 0)
                ListPopupWindow.SetSelection(selectedPosition);

            InstanceLog("OnClick finished");
        }

        protected override void OnAttachedToWindow()
        {
            InstanceLog("OnAttachedToWindow started");
            // Runs before the base call so the selected view is in place when the control
            // attaches. It also re-adds the Click handler that OnDetachedFromWindow removed.
            CreateSelectedViewIfNeeded();
            base.OnAttachedToWindow();

            SetupDropDownArrow();
            InstanceLog("OnAttachedToWindow finished");
        }

        private void CreateSelectedViewIfNeeded()
        {
            if (SelectedItem == null)
                return;

            // The container is passed as the parent so the template inflates with the container's
            // layout parameters.
            _selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
            // The previous selected view is cleared so the container only ever holds one child.
            SelectedItemContainer.RemoveAllViews();
            SelectedItemContainer.AddView(_selectedView.Content);
            // This is the only place the tap handler is attached, so the popup cannot open until a
            // non-null SelectedItem exists.
            Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            InstanceLog("OnDetachedFromWindow started");
            // The popup is closed before the handlers are removed, while the window is still
            // attached.
            ClosePopupIfShown();
            Click -= OnClick;
            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;

            // Remove DismissEvent handler called by the call of Show() method
            ListPopupWindow.Dismiss();

            base.OnDetachedFromWindow();
            InstanceLog("OnDetachedFromWindow finished");
        }
    }

    /// <summary>
    /// Adapter that feeds both the popup rows and the selected-item view. Optional creator
    /// delegates override the default MvvmCross view building, and taps on custom rows are reported
    /// as row positions.
    /// </summary>
    public class ComboBoxAdapter : MvxAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ComboBoxAdapter");

        /// <summary>
        /// Both creators are optional. With no dropdown creator the MvvmCross default rows are
        /// used, and with no selected-item creator CreateSelectedItemView returns null.
        /// </summary>
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropdownItemViewCreator;
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemViewCreator;

        /// <summary>
        /// Carries the row's position in the popup's ListView.
        /// </summary>
        public event Action<int> ItemIndexClicked;

        /// <summary>
        /// The binding context is built on an inflater for this context and has no binding source
        /// of its own.
        /// </summary>
        public ComboBoxAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
            _logger.Info("ComboBoxAdapter ctor 1");
        }

        protected ComboBoxAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _logger.Info("ComboBoxAdapter ctor 2");
        }

        /// <summary>
        /// Each notification override asserts it is running on the UI thread before passing the
        /// call to MvvmCross, so collection changes must arrive on that thread.
        /// </summary>
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged(e);
        }

        public override void NotifyDataSetChanged()
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged();
        }

        protected override void RealNotifyDataSetChanged()
        {
            ThreadAssert.IsUI();
            base.RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetInvalidated()
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetInvalidated();
        }

        private void InstanceLog(string message)
        {
            _logger.Info($"{GetHashCode()} {message}");
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            InstanceLog($"{nameof(CreateBindableView)}, templateId: {templateId}");
            // The custom creator is used only for the list item template. Rows built by the base
            // class are not wired to ItemIndexClicked.
            if (templateId != ItemTemplateId || _dropdownItemViewCreator == null)
                return base.CreateBindableView(dataContext, parent, templateId);

            var view = _dropdownItemViewCreator.Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            // Only rows created by the dropdown creator report taps through ItemOnClick.
            view.Content.Click += new EventHandler(ItemOnClick).AsWeak();
            return view;
        }

        /// <summary>
        /// Create selected item view which displayed in combobox
        /// </summary>
        public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
        {
            // Returns null when no selected-item creator has been set.
            return _selectedItemViewCreator?.Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        /// <summary>
        /// Returns this so the call can be chained with the constructor.
        /// </summary>
        public ComboBoxAdapter SetDropdownItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemCreator)
        {
            _dropdownItemViewCreator = itemCreator;
            return this;
        }

        public void SetSelectedItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator)
        {
            _selectedItemViewCreator = selectedItemCreator;
        }

        private void ItemOnClick(object sender, EventArgs e)
        {
            InstanceLog("ItemOnClick");
            var view = (View) sender;

            // The position is taken from the enclosing ListView; a view whose direct parent is not
            // a ListView raises nothing.
            if (!(view.Parent is ListView parent))
                return;

            var position = parent.GetPositionForView(view);
            ItemIndexClicked.Raise(position);
        }
    }

    /// <summary>
    /// Adapter for using <see cref="ComboBoxWithFooter"/>.
    /// </summary>
    public class ComboBoxAdapterWithFooter : ComboBoxAdapter
    {
        /// <summary>
        /// Zero means no footer; any other value is the footer row's layout template.
        /// </summary>
        private int _footerTemplateId;
        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _footerCreator;

        public ComboBoxAdapterWithFooter(Context context) : base(context)
        {
        }

        protected ComboBoxAdapterWithFooter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int FooterTemplateId
        {
            get => _footerTemplateId;
            set
            {
                if (_footerTemplateId == value)
                    return;

                _footerTemplateId = value;
                // Notifies the list so it re-reads Count, which includes or drops the footer row.
                NotifyDataSetChanged();
            }
        }

        private bool HasFooter => FooterTemplateId != 0;

        /// <summary>
        /// With five items and a footer set, Count is 6.
        /// </summary>
        public override int Count => base.Count + (HasFooter ? 1 : 0);

        public INotifyPropertyChanged FooterDataContext { get; set; }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // The footer creator is checked first. Without it, the footer template is inflated
            // through the normal path.
            if (_footerCreator != null && templateId == FooterTemplateId)
            {
                return _footerCreator.Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            }

            return base.CreateBindableView(dataContext, parent, templateId);
        }

        public ComboBoxAdapterWithFooter SetFooterViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> footerCreator)
        {
            _footerCreator = footerCreator;
            return this;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            if (IsFooterPosition(position))
            {
                // The footer row binds to FooterDataContext instead of an item from ItemsSource.
                return GetBindableView(convertView, FooterDataContext, parent, FooterTemplateId);
            }

            return base.GetDropDownView(position, convertView, parent);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (IsFooterPosition(position))
            {
                // In some cases getDropdownView can be called instead of getView, so provide both.
                return GetBindableView(convertView, FooterDataContext, parent, FooterTemplateId);
            }

            return base.GetView(position, convertView, parent);
        }

        public override object GetRawItem(int position)
        {
            // Footer lookups return FooterDataContext, so the extra position never reaches the
            // base item list.
            if (IsFooterPosition(position))
            {
                return FooterDataContext;
            }

            return base.GetRawItem(position);
        }

        public bool IsFooterPosition(int position)
        {
            // With five items and a footer, Count is 6, so only position 5 is the footer.
            return HasFooter && position == Count - 1;
        }
    }

    [Register("ctrader.ComboBoxWithFooter")]
    public class ComboBoxWithFooter : ComboBox
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ComboBoxWithFooter");
        /// <summary>
        /// The footer template id is set after the base constructor has already attached the
        /// adapter to the popup, and the setter then triggers a data refresh.
        /// </summary>
        public ComboBoxWithFooter(Context context, IAttributeSet attrs) : base(context, attrs, new ComboBoxAdapterWithFooter(context))
        {
            using (var a = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBoxWithFooter))
            {
                Adapter.FooterTemplateId = a.GetResourceId(Resource.Styleable.ComboBoxWithFooter_footerItemTemplate, 0);
            }
        }

        protected ComboBoxWithFooter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Hides the base property with the footer adapter type. The public constructor always
        /// passes a ComboBoxAdapterWithFooter.
        /// </summary>
        public new ComboBoxAdapterWithFooter Adapter => (ComboBoxAdapterWithFooter) base.Adapter;

        public INotifyPropertyChanged FooterDataContext
        {
            get => Adapter.FooterDataContext;
            set => Adapter.FooterDataContext = value;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _logger.Info("Starting subscribe to ItemClick");
            // Subscribed after the base attach and removed before the base detach, so the handler
            // is only present while the popup exists and the view is attached.
            ListPopupWindow.ItemClick += OnPopupItemClick;
            _logger.Info("End subscribe to ItemClick");
        }

        protected override void OnDetachedFromWindow()
        {
            _logger.Info("Starting unsubscribe to ItemClick");
            ListPopupWindow.ItemClick -= OnPopupItemClick;
            _logger.Info("End unsubscribe to ItemClick");
            base.OnDetachedFromWindow();
        }

        public event EventHandler FooterClick;

        /// <summary>
        /// Any row tap closes the popup, but FooterClick is raised only for the footer position.
        /// </summary>
        private void OnPopupItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            _logger.Info($"Footer clicked, position: {e.Position}");
            if (Adapter.IsFooterPosition(e.Position))
            {
                FooterClick?.Invoke(this, EventArgs.Empty);
            }

            ClosePopupIfShown();
        }

        /// <summary>
        /// Logging runs after the base class has finished disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _logger.Info(nameof(ComboBoxWithFooter) + " disposed");
        }
    }
}
