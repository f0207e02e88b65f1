// Stand-in for android.widget.ListPopupWindow: a list shown by the stand-in device as a window over the screen.
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListPopupWindow : Java.Lang.Object
    {
        public const PromptPosition PositionPromptAbove = Android.Widget.PromptPosition.Above;
        private readonly Context _context;
        private IListAdapter _adapter;
        private Dialog _dialog;
        private int _selection = -1;

        public ListPopupWindow(Context context) : this(context, null)
        {
        }

        public ListPopupWindow(Context context, IAttributeSet attrs)
        {
            _context = context;
        }

        public event EventHandler DismissEvent;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public View AnchorView { get; set; }

        public bool Modal { get; set; }

        public PromptPosition PromptPosition { get; set; }

        public int Width { get; set; } = ViewGroup.LayoutParams.WrapContent;

        public int Height { get; set; } = ViewGroup.LayoutParams.WrapContent;

        public int HorizontalOffset { get; set; }

        public int VerticalOffset { get; set; }

        public ListPopupWindowInputMethodMode InputMethodMode { get; set; }

        public Drawable Background { get; private set; }

        public ListView ListView { get; private set; }

        public bool IsShowing => _dialog?.IsShowing == true;

        public void SetAdapter(IListAdapter adapter)
        {
            _adapter = adapter;
            if (ListView != null)
            {
                ListView.Adapter = adapter;
            }
        }

        public void SetBackgroundDrawable(Drawable d) => Background = d;

        public void SetSelection(int position)
        {
            _selection = position;
            if (ListView != null && position >= 0)
            {
                ListView.SetItemChecked(position, true);
            }
        }

        /// <summary>
        /// The list opens in a dialog, ignoring AnchorView, size, offsets, Modal and prompt
        /// settings, while Android draws a popup placed against its anchor view.
        /// </summary>
        public void Show()
        {
            // A second call while showing does nothing here, while Android updates the shown
            // popup's size and position.
            if (IsShowing)
            {
                return;
            }

            ListView = new ListView(_context) { ChoiceMode = ChoiceMode.Single };
            ListView.Adapter = _adapter;
            ListView.ItemClick += (sender, e) => ItemClick?.Invoke(this, e);
            SetSelection(_selection);
            _dialog = new Dialog(_context);
            _dialog.Window.Title = nameof(ListPopupWindow);
            _dialog.SetContentView(ListView);
            _dialog.DismissEvent += OnDialogDismissed;
            _dialog.Show();
        }

        public void PostShow() => Device.MainHandler.Post(Show);

        public void Dismiss() => _dialog?.Dismiss();

        private void OnDialogDismissed(object sender, EventArgs e)
        {
            _dialog.DismissEvent -= OnDialogDismissed;
            _dialog = null;
            ListView = null;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
