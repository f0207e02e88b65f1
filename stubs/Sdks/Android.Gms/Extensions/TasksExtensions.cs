// Stand-in for the Xamarin Play services Task extensions: await a Play services Task.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static Task<Java.Lang.Object> AsAsync(this Android.Gms.Tasks.Task task)
        {
            return task.IsSuccessful
                ? Task.FromResult(task.Result)
                : Task.FromException<Java.Lang.Object>(task.Exception);
        }

        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task) => task.AsAsync().GetAwaiter();
    }
}
