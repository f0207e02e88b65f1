// Stand-in for Play services' OnSuccessListener.
namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener
    {
        void OnSuccess(Java.Lang.Object result);
    }
}
