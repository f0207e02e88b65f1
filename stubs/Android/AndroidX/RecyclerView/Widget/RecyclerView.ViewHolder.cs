// Stand-in for androidx.recyclerview.widget.RecyclerView.ViewHolder.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            public int ItemViewType { get; internal set; }

            public long ItemId { get; internal set; } = NoPosition;

            public int AdapterPosition => Owner == null ? NoPosition : Position;

            public int BindingAdapterPosition => AdapterPosition;

            public int LayoutPosition => Position;

            public bool IsRecyclable { get; private set; } = true;

            internal int Position { get; set; } = NoPosition;

            internal RecyclerView Owner { get; set; }

            /// <summary>
            /// Keeps a plain flag, whereas AndroidX counts nested calls so that each false needs a
            /// matching true.
            /// </summary>
            public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
        }
    }
}
