// Stand-ins for the Android side: the engine's Java bridge (UnityEngine.AndroidJavaObject,
// AndroidJavaClass) and the UniAndroidPermission plug-in. No device: they print what they are asked,
// and a permission is granted when asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Console.WriteLine("AndroidJavaObject " + className + Args(args));
        }
        protected static string Args(object[] args) { return "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a is AndroidJavaObject j ? j.className : Convert.ToString(a))) + ")"; }
        public void CallStatic(string methodName, params object[] args) { Console.WriteLine(className + "." + methodName + Args(args)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>
        /// Any T other than AndroidJavaObject fails here with an invalid cast, while Unity reads
        /// the Java static field as a value of that type.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
    }
}

public enum AndroidPermission { WRITE_EXTERNAL_STORAGE }

public static class UniAndroidPermission
{
    static readonly HashSet<AndroidPermission> granted = new HashSet<AndroidPermission>();
    public static bool IsPermitted(AndroidPermission permission) { return granted.Contains(permission); }
    public static void RequestPremission(AndroidPermission permission, Action onAllow, Action onDeny)
    {
        Console.WriteLine("UniAndroidPermission.RequestPremission " + permission);
        granted.Add(permission);
        onAllow?.Invoke();
    }
}
