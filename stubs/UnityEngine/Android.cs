// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A Java object on the Android side. The Android activity is a host that is not rebuilt here, so
    /// each call is printed as one line "[Android] &lt;object&gt;.&lt;method&gt;(&lt;args&gt;)" and does nothing else.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>What the object is called in the printed lines: its class, or e.g. "currentActivity".</summary>
        internal readonly string label;

        public AndroidJavaObject(string className, params object[] args)
        {
            label = className;
            Print("new " + className + "(" + FormatArgs(args) + ")");
        }

        internal AndroidJavaObject(string label, bool silent) { this.label = label; }

        internal static void Print(string call) => Console.WriteLine("[Android] " + call);

        internal static string FormatArgs(object[] args)
            => args == null ? "" : string.Join(", ", args.Select(Format));

        static string Format(object a) => a switch
        {
            null => "null",
            string s => "\"" + s + "\"",
            AndroidJavaObject o => o.label,
            bool b => b ? "true" : "false",
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => a.ToString(),
        };

        /// <summary>Prints the call; a call for an AndroidJavaObject gives a new (printing) proxy, others default(T).</summary>
        internal T Invoke<T>(string method, object[] args)
        {
            Print(label + "." + method + "(" + FormatArgs(args) + ")");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(label + "." + method + "()", true);
            return default;
        }

        public void Call(string methodName, params object[] args) => Invoke<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Invoke<T>(methodName, args);

        public void Dispose() { }
    }

    /// <summary>A Java class: static fields and methods of the Android side.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }

        /// <summary>
        /// "currentActivity" gives the activity; the Intent constants used by the scripts give their
        /// Android values, other strings "&lt;class&gt;.&lt;field&gt;". Reading a field is not printed.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(fieldName == "currentActivity" ? "currentActivity" : label + "." + fieldName, true);
            if (typeof(T) == typeof(string))
            {
                string value = (label + "." + fieldName) switch
                {
                    "android.content.Intent.ACTION_SEND" => "android.intent.action.SEND",
                    "android.content.Intent.EXTRA_STREAM" => "android.intent.extra.STREAM",
                    "android.content.Intent.EXTRA_SUBJECT" => "android.intent.extra.SUBJECT",
                    "android.content.Intent.EXTRA_TEXT" => "android.intent.extra.TEXT",
                    var other => other,
                };
                return (T)(object)value;
            }
            return default;
        }

        public T CallStatic<T>(string methodName, params object[] args) => Invoke<T>(methodName, args);
    }
}
