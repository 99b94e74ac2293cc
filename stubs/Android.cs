/*
 * Stand-in for the phone's Java side (not Unity's or Android's code): every call on the activity
 * prints "[android] METHOD ARGS" and is recorded. It answers nothing: ads, billing, sharing and the
 * gallery reply only when the user sends their reply through the host.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            string line = (methodName + " " + string.Join(" ", args.Select(a => a == null ? "null" : a.ToString()))).TrimEnd();
            Engine.AndroidCalls.Add(line);
            Engine.Print("[android] " + line);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }
}
