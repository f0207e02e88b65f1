using System.Text;
using Java.Lang;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    /// <summary>
    /// The Java side of an exception: its class, message and each cause, one per line.
    /// </summary>
    public static class JavaExceptionFormatter
    {
        public static string Format(Throwable throwable)
        {
            var text = new StringBuilder();
            for (var current = throwable; current != null; current = current.Cause)
            {
                text.Append(current == throwable ? "Java exception: " : "Caused by: ")
                    .Append(current.GetType().FullName).Append(": ").AppendLine(current.LocalizedMessage);
            }

            return text.ToString();
        }
    }
}
