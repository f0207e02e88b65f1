/*
 * Custom ConstraintLayout, registered under a Java name so layout files can use it. It inflates
 * the trader message layout into itself and rebuilds its bubble background each time the message
 * container is laid out. The three public constructors all run CommonInit. The JNI handle
 * constructor does not, because it only wraps an existing Java object.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Chat;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    [Register("mirinex.TraderChatMessageView")]
    public class TraderChatMessageView : ConstraintLayout
    {
        protected TraderChatMessageView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public TraderChatMessageView(Context context) : base(context)
        {
            CommonInit(context);
        }

        public TraderChatMessageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            CommonInit(context);
        }

        public TraderChatMessageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            CommonInit(context);
        }

        private View MessageContainer => FindViewById<View>(Resource.Id.trader_chat_message_view_message_container);

        private void CommonInit(Context context)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.TraderChatMessageView, this, true);

            MessageContainer.LayoutChange += OnMessageContainerLayoutChange;
        }

        /// <summary>
        /// Rebuilt on every layout change because the bubble path is sized from the container's
        /// current width and height. The Trader sender mirrors the tail to the top-right corner.
        /// </summary>
        private void OnMessageContainerLayoutChange(object sender, LayoutChangeEventArgs e)
        {
            MessageContainer.Background = ChatMessageBackgroundCreator.CreateContainerBackground(MessageContainer, ChatMessageSender.Trader);
        }
    }
}
