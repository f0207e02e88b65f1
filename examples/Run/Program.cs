using System;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure;

namespace Run
{
    /// <summary>
    /// Starts the app as Android does (the application's OnCreate, then the launcher activity) and reads
    /// commands: tap ID, doubletap ID, hold ID (a long press), type ID TEXT, done ID (the keyboard's Done), back, print, push TITLE|BODY|LINK, open N, network off|on, link URL, quit.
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
                        Report(Device.Tap(target), $"view '{target}' on the screen");
                        break;
                    case "doubletap" when words.Length > 1:
                        var doubleTapTarget = line.Trim().Substring(10).Trim();
                        Report(Device.DoubleTap(doubleTapTarget), $"view '{doubleTapTarget}' on the screen");
                        break;
                    case "hold" when words.Length > 1:
                        var held = line.Trim().Substring(5).Trim();
                        Report(Device.LongPress(held), $"view '{held}' on the screen");
                        break;
                    case "type" when words.Length > 1:
                        Report(Device.TypeText(words[1], words.Length > 2 ? words[2] : string.Empty), $"view '{words[1]}' on the screen");
                        break;
                    case "done" when words.Length > 1:
                        Report(Device.EditorAction(words[1], Android.Views.InputMethods.ImeAction.Done), $"text field '{words[1]}' on the screen");
                        break;
                    case "back":
                        Device.Back();
                        break;
                    case "print":
                        Console.WriteLine(Device.DumpScreen());
                        break;
                    case "push" when words.Length > 1:
                        var push = line.Trim().Substring(5).Split('|');
                        Report(Device.DeliverToService(new Intent("com.google.firebase.MESSAGING_EVENT").PutExtra("title", push[0]).PutExtra("body", push.Length > 1 ? push[1] : null).PutExtra("link", push.Length > 2 ? push[2] : null)), "service takes the push");
                        break;
                    case "open" when words.Length > 1 && int.TryParse(words[1], out var notificationId):
                        Report(Device.OpenNotification(notificationId), $"notification #{notificationId} is shown");
                        break;
                    case "network" when words.Length > 1 && (words[1] == "off" || words[1] == "on"):
                        Device.SetNetworkConnected(words[1] == "on");
                        break;
                    case "link" when words.Length > 1:
                        Report(Device.OpenLink(words[1]), $"activity takes {words[1]}");
                        break;
                    case "quit":
                        // The app's own threads (the main thread's executor among them) would keep the process alive.
                        Environment.Exit(0);
                        return;
                    default:
                        Console.WriteLine("commands: tap ID | doubletap ID | hold ID | type ID TEXT | done ID | back | print | push TITLE|BODY|LINK | open N | network off|on | link URL | quit");
                        break;
                }
            }
        }

        private static void Report(bool done, string missing)
        {
            if (!done)
            {
                Console.WriteLine("no " + missing);
            }
        }
    }
}
