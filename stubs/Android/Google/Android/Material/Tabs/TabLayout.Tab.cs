// Stand-in for com.google.android.material.tabs.TabLayout.Tab and its TabView.
using Android.Widget;

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout
    {
        /// <summary>
        /// The text is held only in the label view, and there is no icon or custom view as the
        /// library's Tab has.
        /// </summary>
        public class Tab : Java.Lang.Object
        {
            private readonly global::Android.Widget.TextView _label;

            internal Tab(TabLayout parent)
            {
                Parent = parent;
                View = new TabView(parent.Context) { Clickable = true, Orientation = Orientation.Vertical };
                _label = new global::Android.Widget.TextView(parent.Context);
                View.AddView(_label);
                View.Click += (sender, args) => Select();
            }

            public TabLayout Parent { get; }

            public TabView View { get; }

            public int Position => Parent.IndexOf(this);

            public bool IsSelected => Parent.SelectedTabPosition == Position;

            public string Text
            {
                get => _label.Text;
                set => _label.Text = value;
            }

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public void Select() => Parent.SelectTab(this);
        }

        public class TabView : LinearLayout
        {
            public TabView(global::Android.Content.Context context) : base(context)
            {
            }
        }
    }
}
