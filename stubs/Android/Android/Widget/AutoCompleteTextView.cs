// Stand-in for android.widget.AutoCompleteTextView: a text field with a drop-down of its adapter's items, shown by the
// stand-in device as a list window over the screen. A tap on the field shows it (as the exposed drop-down menus made of
// it do); a tap on an item puts the item's text in the field, fires the item-click listener and closes the drop-down.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class AutoCompleteTextView : EditText
    {
        private ListPopupWindow _popup;

        public AutoCompleteTextView(Context context) : this(context, null)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter { get; set; }

        public bool IsPopupShowing => _popup?.IsShowing == true;

        public void SetAdapter(IListAdapter adapter) => Adapter = adapter;

        public override bool PerformClick()
        {
            base.PerformClick();
            ShowDropDown();
            return true;
        }

        public void ShowDropDown()
        {
            if (!Enabled || Adapter == null || Adapter.Count == 0 || IsPopupShowing)
            {
                return;
            }

            _popup = new ListPopupWindow(Context) { AnchorView = this };
            _popup.SetAdapter(Adapter);
            _popup.ItemClick += OnPopupItemClick;
            _popup.Show();
        }

        public void DismissDropDown() => _popup?.Dismiss();

        /// <summary>The text an item puts in the field: the item's own text, as without a filter on Android.</summary>
        protected virtual string ConvertSelectionToString(Java.Lang.Object selectedItem) => selectedItem?.ToString() ?? string.Empty;

        private void OnPopupItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Text = ConvertSelectionToString(Adapter.GetItem(e.Position));
            ItemClick?.Invoke(this, e);
            DismissDropDown();
        }
    }
}
