using System;
using Android.App;
using Mobile.Droid.miriNex.Infrastructure;

namespace Run
{
    /// <summary>
    /// Starts the app as Android does (the application's OnCreate, then the launcher activity) and reads
    /// commands: tap ID, doubletap ID, type ID TEXT, back, print, quit.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Device.Start(typeof(DroidApplication));
            Device.StartLauncher();
            Console.WriteLine(Device.DumpScreen());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                switch (words[0])
                {
                    case "tap" when words.Length > 1:
                        var target = line.Trim().Substring(4).Trim();
                        Report(Device.Tap(target), target);
                        break;
                    case "doubletap" when words.Length > 1:
                        var doubleTapTarget = line.Trim().Substring(10).Trim();
                        Report(Device.DoubleTap(doubleTapTarget), doubleTapTarget);
                        break;
                    case "type" when words.Length > 1:
                        Report(Device.TypeText(words[1], words.Length > 2 ? words[2] : string.Empty), words[1]);
                        break;
                    case "back":
                        Device.Back();
                        break;
                    case "print":
                        Console.WriteLine(Device.DumpScreen());
                        break;
                    case "quit":
                        // The app's own threads (the main thread's executor among them) would keep the process alive.
                        Environment.Exit(0);
                        return;
                    default:
                        Console.WriteLine("commands: tap ID | doubletap ID | type ID TEXT | back | print | quit");
                        break;
                }
            }
        }

        private static void Report(bool done, string id)
        {
            if (!done)
            {
                Console.WriteLine($"no view '{id}' on the screen");
            }
        }
    }
}
