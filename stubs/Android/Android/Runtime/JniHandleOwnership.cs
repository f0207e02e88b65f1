// Stand-in for Android.Runtime.JniHandleOwnership (Xamarin.Android).
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16
    }
}
