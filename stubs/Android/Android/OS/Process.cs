// Stand-in for android.os.Process: killing the app's process ends the program that hosts the stand-in device.
namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
            {
                Android.Util.Log.Info("Process", "Killing the app's process");
                System.Environment.Exit(0);
            }
        }
    }
}
