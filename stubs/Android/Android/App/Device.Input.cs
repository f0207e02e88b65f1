// The stand-in device's input and screen: taps, typing and back from the host, and the screen as an indented view tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static partial class Device
    {
        /// <summary>Taps the shown view with this id name (or, failing that, this text), topmost window first.</summary>
        public static bool Tap(string idNameOrText) => Touch(idNameOrText, 1, 0, 0);

        /// <summary>Long-presses the shown view with this id name (or text): its long-click handlers run, else its parents'.</summary>
        public static bool LongPress(string idNameOrText)
        {
            var found = false;
            Invoke(() =>
            {
                var view = FindShown(idNameOrText);
                found = view != null;
                for (var target = view; target != null && !target.PerformLongClick(); target = target.Parent as View)
                {
                }
            });
            return found;
        }

        /// <summary>Taps the view twice in quick succession.</summary>
        public static bool DoubleTap(string idNameOrText) => Touch(idNameOrText, 2, 0, 0);

        /// <summary>Drags a finger across the view from its centre by (dx, dy) pixels, as a swipe, scroll or drag.</summary>
        public static bool Swipe(string idNameOrText, float dx, float dy) => Touch(idNameOrText, 1, dx, dy);

        /// <summary>Pinches the view: two fingers side by side on its centre, half its width apart, move until their span is scale times as wide.</summary>
        public static bool Pinch(string idNameOrText, float scale) => Gesture(idNameOrText, (view, root, x, y, time) =>
        {
            var span = Math.Max(view.Width / 2f, 1f);
            var ids = new[] { 0, 1 };
            MotionEvent At(long at, MotionEventActions action, float width) =>
                MotionEvent.Obtain(time, time + at, action, ids, new[] { x - width / 2, x + width / 2 }, new[] { y, y });
            root.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x - span / 2, y, MetaKeyStates.None));
            root.DispatchTouchEvent(At(10, MotionEventActions.Pointer2Down, span));
            for (var step = 1; step <= 5; step++)
            {
                root.DispatchTouchEvent(At(10 + step * 20, MotionEventActions.Move, span * (1 + (scale - 1) * step / 5)));
            }

            root.DispatchTouchEvent(At(130, MotionEventActions.Pointer2Up, span * scale));
            root.DispatchTouchEvent(MotionEvent.Obtain(time, time + 140, MotionEventActions.Up, x - span * scale / 2, y, MetaKeyStates.None));
        });

        /// <summary>The view the finger is put on while a gesture is delivered; view groups hand the down towards it.</summary>
        internal static View TouchedView { get; private set; }

        /// <summary>Delivers down, moves and up (and a second tap) of one finger put on the view.</summary>
        private static bool Touch(string idNameOrText, int taps, float dx, float dy) => Gesture(idNameOrText, (view, root, x, y, time) =>
        {
            root.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, MetaKeyStates.None));
            for (var step = 1; step <= 5 && (dx != 0 || dy != 0); step++)
            {
                root.DispatchTouchEvent(MotionEvent.Obtain(time, time + step * 20, MotionEventActions.Move, x + dx * step / 5, y + dy * step / 5, MetaKeyStates.None));
            }

            root.DispatchTouchEvent(MotionEvent.Obtain(time, time + 120, MotionEventActions.Up, x + dx, y + dy, MetaKeyStates.None));
            for (var tap = 1; tap < taps; tap++)
            {
                var next = time + tap * 150;
                root.DispatchTouchEvent(MotionEvent.Obtain(next, next, MotionEventActions.Down, x, y, MetaKeyStates.None));
                root.DispatchTouchEvent(MotionEvent.Obtain(next, next + 50, MotionEventActions.Up, x, y, MetaKeyStates.None));
            }
        });

        /// <summary>
        /// Puts the finger(s) on the shown view and lets the gesture deliver its events to the view's window root, which
        /// dispatches them down the view tree as Android does: to the child under the finger, back up to the parents while
        /// none takes it. The gesture is given the view, the root, where the finger lands in the root's coordinates and the time.
        /// </summary>
        private static bool Gesture(string idNameOrText, Action<View, View, float, float, long> deliver)
        {
            var found = false;
            Invoke(() =>
            {
                var view = FindShown(idNameOrText);
                if (view == null)
                {
                    return;
                }

                found = true;
                var (root, x, y) = FingerOn(view);
                TouchedView = view;
                try
                {
                    deliver(view, root, x, y, System.Environment.TickCount64);
                }
                finally
                {
                    TouchedView = null;
                }
            });
            return found;
        }

        /// <summary>The view's window root and where, in the root's coordinates, a finger lands on what the view shows: the middle of what it drew, else its middle.</summary>
        private static (View Root, float X, float Y) FingerOn(View view)
        {
            var drawn = view.DrawnArea;
            var (x, y) = drawn != null ? ((drawn.Left + drawn.Right) / 2, (drawn.Top + drawn.Bottom) / 2) : (view.Width / 2f, view.Height / 2f);
            var root = view;
            for (; root.Parent is View parent; root = parent)
            {
                x += root.X - parent.ScrollX;
                y += root.Y - parent.ScrollY;
            }

            return (root, x, y);
        }

        /// <summary>Focuses the shown text field with this id name (or the first one inside that view) and replaces its text, as typing does.</summary>
        public static bool TypeText(string idName, string text)
        {
            var found = false;
            Invoke(() =>
            {
                switch (FindField(idName))
                {
                    case TextView field:
                        found = true;
                        Focus(field);
                        field.Text = text;
                        break;
                    case SeekBar seekBar when int.TryParse(text, out var progress):
                        found = true;
                        seekBar.SetProgress(progress, true);
                        break;
                }
            });
            return found;
        }

        /// <summary>Presses the IME action (done, next, search…) on the shown text field with this id name.</summary>
        public static bool EditorAction(string idName, Views.InputMethods.ImeAction action)
        {
            var found = false;
            Invoke(() =>
            {
                if (FindField(idName) is TextView field)
                {
                    found = true;
                    field.OnEditorAction((int)action);
                }
            });
            return found;
        }

        /// <summary>Presses back: cancels the top dialog, else lets the current activity handle it.</summary>
        public static void Back() => Invoke(() =>
        {
            var dialog = _dialogWindows.LastOrDefault()?.Owner;
            if (dialog != null)
            {
                dialog.OnBackPressed();
            }
            else
            {
                CurrentActivity?.OnBackPressed();
            }
        });

        /// <summary>The current screen: every window, each an indented tree of class, id name, text and visibility.</summary>
        public static string DumpScreen()
        {
            var text = new StringBuilder();
            Invoke(() =>
            {
                foreach (var window in Windows())
                {
                    text.AppendLine($"[{window.Title}]");
                    foreach (var child in window.ContentParent.Children.ToArray())
                    {
                        Dump(child, 1, text);
                    }
                }
            });
            return text.ToString();
        }

        private static void Dump(View view, int depth, StringBuilder text)
        {
            var line = new StringBuilder(new string(' ', depth * 2)).Append(view.GetType().Name);
            var idName = view.Id > 0 ? Table.NameOf(view.Id).Name : null;
            if (idName != null)
            {
                line.Append(" #").Append(idName);
            }

            if (view.DumpText is string shown)
            {
                line.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
            }

            if (view.Visibility != ViewStates.Visible)
            {
                line.Append(" (").Append(view.Visibility.ToString().ToLowerInvariant()).Append(')');
            }

            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }

            if (view.Selected)
            {
                line.Append(" (selected)");
            }

            text.AppendLine(line.ToString());
            if (view is ViewGroup group && view.Visibility != ViewStates.Gone)
            {
                foreach (var child in group.Children.ToArray())
                {
                    Dump(child, depth + 1, text);
                }
            }
        }

        private static View FindShown(string idNameOrText)
        {
            // "name#N" is the N-th shown view of that id or text (views sharing an id, such as toolbar buttons).
            var hash = idNameOrText.LastIndexOf('#');
            var number = 0;
            var numbered = hash > 0 && int.TryParse(idNameOrText.Substring(hash + 1), out number) && number > 0;
            var index = numbered ? number - 1 : 0;
            idNameOrText = numbered ? idNameOrText.Substring(0, hash) : idNameOrText;
            foreach (var window in Windows().Reverse().ToArray())
            {
                var views = Descendants(window.DecorView).Where(v => v.IsShown).ToList();
                var view = views.Where(v => v.Id > 0 && Table.NameOf(v.Id).Name == idNameOrText).ElementAtOrDefault(index)
                    ?? views.Where(v => v is TextView t && t.Text == idNameOrText).ElementAtOrDefault(index);
                if (view != null)
                {
                    return view;
                }
            }

            return null;
        }

        private static View FindField(string idName)
        {
            var view = FindShown(idName);
            return view is TextView || view is SeekBar || view == null ? view : Descendants(view).OfType<EditText>().FirstOrDefault(v => v.IsShown) ?? view;
        }

        private static IEnumerable<View> Descendants(View view)
        {
            yield return view;
            if (view is ViewGroup group)
            {
                foreach (var child in group.Children.ToArray().SelectMany(Descendants))
                {
                    yield return child;
                }
            }
        }
    }
}
