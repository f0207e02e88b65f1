/*
 * Starts the app through Device and prints the first screen. It then reads console lines until end
 * of input and sends each line by its first word to one Device call. Report prints "no …" when
 * that call returns false. Unknown commands, and commands missing their arguments or with bad
 * arguments, fall to the usage line. Only quit ends the process while input remains.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure;

namespace Run
{
    /// <summary>
    /// Starts the app as Android does (the application's OnCreate, then the launcher activity) and reads
    /// commands: tap ID, doubletap ID, hold ID (a long press), drag ID DX DY, pinch ID SCALE, type ID TEXT, done ID (the keyboard's Done), back, print, push TITLE|BODY|LINK, open N, network off|on, link URL, boot (the device's boot broadcast), quit.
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
                // The split stops at three parts: the command, one word, and the untouched rest.
                // So "type Search hello world" passes "hello world" as the text. tap, doubletap,
                // hold and push use these words only to check that something follows, and read
                // their argument again from the raw line.
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                switch (words[0])
                {
                    case "tap" when words.Length > 1:
                        // The trimmed line starts with "tap", so Substring(4) drops "tap " and
                        // keeps an ID that contains spaces: "  tap  Buy button " gives "Buy
                        // button". doubletap drops 10 characters, and hold and push drop 5.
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
                    // drag takes the last two words as numbers: "drag Chart area 120 -40" swipes
                    // "Chart area" by 120 and -40. If the guard fails, the line goes to the usage
                    // text.
                    case "drag" when words.Length > 2 && TryGesture(line, 2, out var dragged, out var amounts):
                        Report(Device.Swipe(dragged, amounts[0], amounts[1]), $"view '{dragged}' on the screen");
                        break;
                    // pinch takes the last word as the scale: "pinch Chart 1.5" scales "Chart" by
                    // 1.5.
                    case "pinch" when words.Length > 2 && TryGesture(line, 1, out var pinched, out var scale):
                        Report(Device.Pinch(pinched, scale[0]), $"view '{pinched}' on the screen");
                        break;
                    case "type" when words.Length > 1:
                        // The ID here is a single word, and a missing text types an empty string.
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
                        // The part after "push " splits on '|'. "push Hi there|Body" gives title
                        // "Hi there", body "Body" and a null link.
                        var push = line.Trim().Substring(5).Split('|');
                        Report(Device.DeliverToService(new Intent("com.google.firebase.MESSAGING_EVENT").PutExtra("title", push[0]).PutExtra("body", push.Length > 1 ? push[1] : null).PutExtra("link", push.Length > 2 ? push[2] : null)), "service takes the push");
                        break;
                    // A number that does not parse falls through to the usage line.
                    case "open" when words.Length > 1 && int.TryParse(words[1], out var notificationId):
                        Report(Device.OpenNotification(notificationId), $"notification #{notificationId} is shown");
                        break;
                    case "network" when words.Length > 1 && (words[1] == "off" || words[1] == "on"):
                        Device.SetNetworkConnected(words[1] == "on");
                        break;
                    case "link" when words.Length > 1:
                        Report(Device.OpenLink(words[1]), $"activity takes {words[1]}");
                        break;
                    case "boot":
                        // Broadcast returns a count, and any receiver at all counts as taking the
                        // broadcast.
                        Report(Device.Broadcast(Intent.ActionBootCompleted) > 0, "receiver takes the boot broadcast");
                        break;
                    case "quit":
                        // The app's own threads (the main thread's executor among them) would keep the process alive.
                        Environment.Exit(0);
                        return;
                    default:
                        Console.WriteLine("commands: tap ID | doubletap ID | hold ID | drag ID DX DY | pinch ID SCALE | type ID TEXT | done ID | back | print | push TITLE|BODY|LINK | open N | network off|on | link URL | boot | quit");
                        break;
                }
            }
        }

        /// <summary>Splits "command ID N1 .. Nn" into the view (spaces allowed) and its last n numbers.</summary>
        private static bool TryGesture(string line, int count, out string view, out float[] numbers)
        {
            // Splits with no limit. The view is every word between the command and the last count
            // words.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Too few words leave the view empty: "drag A 5" with count 2 takes 3 - 1 - 2 = 0
            // words, so the result is false.
            view = string.Join(' ', words.Skip(1).Take(words.Length - 1 - count));
            // Numbers parse with the invariant culture, so "1.5" works whatever the device locale.
            // A word that does not parse becomes NaN and makes the result false.
            numbers = words.Skip(words.Length - count).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
            return view.Length > 0 && numbers.All(n => !float.IsNaN(n));
        }

        private static void Report(bool done, string missing)
        {
            // Only a false result prints, and success prints nothing.
            if (!done)
            {
                Console.WriteLine("no " + missing);
            }
        }
    }
}
