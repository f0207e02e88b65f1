// Stand-in for the alert dialog's content: title, message, list, custom view and buttons, built as plain views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    internal sealed class AlertParams
    {
        private readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();

        public string Title { get; set; }

        public View CustomTitle { get; set; }

        public string Message { get; set; }

        public View View { get; set; }

        public IListAdapter Adapter { get; set; }

        public bool[] CheckedItems { get; set; }

        public int CheckedItem { get; set; } = -1;

        public ChoiceMode ChoiceMode { get; set; }

        public EventHandler<DialogClickEventArgs> ItemClick { get; set; }

        public EventHandler<DialogMultiChoiceClickEventArgs> MultiChoiceClick { get; set; }

        public bool Cancelable { get; set; } = true;

        public IDialogInterfaceOnCancelListener CancelListener { get; set; }

        public IDialogInterfaceOnDismissListener DismissListener { get; set; }

        public List<(DialogButtonType Which, string Text, EventHandler<DialogClickEventArgs> Handler)> ButtonSpecs { get; } = new List<(DialogButtonType, string, EventHandler<DialogClickEventArgs>)>();

        public ListView ListView { get; private set; }

        public void Items(Context context, string[] items) => Adapter = new ArrayAdapter<string>(context, 0, items);

        public Button GetButton(int which) => _buttons.TryGetValue(which, out var button) ? button : null;

        public void Apply(Dialog dialog)
        {
            var context = dialog.Context;
            var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
            if (CustomTitle != null || Title != null)
            {
                root.AddView(CustomTitle ?? new TextView(context) { Text = Title });
            }

            if (Message != null)
            {
                root.AddView(new TextView(context) { Text = Message });
            }

            // The list is shown below any message here, while Android shows the list only when the
            // dialog has no message.
            if (Adapter != null)
            {
                ListView = new ListView(context) { ChoiceMode = ChoiceMode };
                ListView.Adapter = Adapter;
                for (var i = 0; i < (CheckedItems?.Length ?? 0); i++)
                {
                    ListView.SetItemChecked(i, CheckedItems[i]);
                }

                if (CheckedItem >= 0)
                {
                    ListView.SetItemChecked(CheckedItem, true);
                }

                ListView.ItemClick += (sender, e) =>
                {
                    if (ChoiceMode == ChoiceMode.Multiple)
                    {
                        MultiChoiceClick?.Invoke(dialog, new DialogMultiChoiceClickEventArgs(e.Position, ListView.IsItemChecked(e.Position)));
                        return;
                    }

                    ItemClick?.Invoke(dialog, new DialogClickEventArgs(e.Position));
                    if (ChoiceMode == ChoiceMode.None)
                    {
                        dialog.Dismiss();
                    }
                };
                root.AddView(ListView);
            }

            if (View != null)
            {
                // As on Android, the dialog's own view sits in the frame android:id/custom.
                var custom = new FrameLayout(context) { Id = Android.Resource.Id.Custom };
                custom.AddView(View);
                root.AddView(custom);
            }

            if (ButtonSpecs.Count > 0)
            {
                var bar = new LinearLayout(context);
                foreach (var (which, text, handler) in ButtonSpecs.OrderBy(b => b.Which))
                {
                    var button = new Button(context) { Text = text };
                    button.Click += (sender, e) =>
                    {
                        handler?.Invoke(dialog, new DialogClickEventArgs((int)which));
                        dialog.Dismiss();
                    };
                    _buttons[(int)which] = button;
                    bar.AddView(button);
                }

                root.AddView(bar);
            }

            dialog.SetContentView(root);
            dialog.SetCancelable(Cancelable);
            dialog.SetOnCancelListener(CancelListener);
            dialog.SetOnDismissListener(DismissListener);
        }
    }
}
