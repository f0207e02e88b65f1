// Stand-in for java.lang.Thread: wraps the managed thread.
namespace Java.Lang
{
    public class Thread : Object
    {
        private readonly System.Threading.Thread _thread;

        private Thread(System.Threading.Thread thread)
        {
            _thread = thread;
        }

        public long Id => _thread.ManagedThreadId;

        public string Name => _thread.Name;

        public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);

        /// <summary>
        /// Each call makes a new wrapper, unlike Java's single instance per thread; Equals compares
        /// the wrapped thread.
        /// </summary>
        public static Thread CurrentThread() => new Thread(System.Threading.Thread.CurrentThread);

        public override bool Equals(object obj) => obj is Thread other && other._thread == _thread;

        public override int GetHashCode() => _thread.GetHashCode();
    }
}
