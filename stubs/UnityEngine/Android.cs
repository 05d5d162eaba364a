// Plain stand-in for Unity's Android bridge. The activity (sharing, wallpaper, contact photo,
// gallery, ads, store, rating) is the device's and is not rebuilt: each call is printed and kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made on the activity, as "name(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("activity: " + call);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>UnityPlayer's currentActivity: the stand-in activity.</summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
