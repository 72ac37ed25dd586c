// Stand-in for Unity's bridge to Android's Java classes. There is no Android here: each call prints
// its class, member and arguments, and answers a string or an object named after what it asked for.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Answer<AndroidJavaObject>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(fieldName, new object[0]);
        }

        public override string ToString()
        {
            return className;
        }

        private T Answer<T>(string member, object[] args)
        {
            Console.WriteLine("android: " + className + "." + member + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
            return typeof(T) == typeof(string) ? (T)(object)member : (T)(object)new AndroidJavaObject(member);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
