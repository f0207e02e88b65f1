// Stand-in for Android.Runtime.Extensions (Xamarin.Android): JavaCast is a plain cast here.
namespace Android.Runtime
{
    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance)
            where TResult : class, IJavaObject => instance as TResult ?? (instance == null ? null : throw new System.InvalidCastException($"Unable to convert instance of type '{instance.GetType()}' to type '{typeof(TResult)}'."));
    }
}
