// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject): a Java class is found by
// its simple name among the Java side's stand-ins in this folder and called by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal Type type;
        internal object instance;

        protected static object Invoke(Type type, object target, string methodName, object[] args)
        {
            var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            // Matches name and argument count only; Unity matches the full Java signature.
            var method = type.GetMethods(flags).First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            return method.Invoke(target, args);
        }

        public void Call(string methodName, params object[] args) { Invoke(type, instance, methodName, args); }

        /// <summary>
        /// Frees nothing, unlike Unity, which releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            string simple = className.Substring(className.LastIndexOf('.') + 1);
            type = typeof(AndroidJavaClass).Assembly.GetTypes().First(t => t.Namespace == "Java" && t.Name == simple);
        }

        public void CallStatic(string methodName, params object[] args) { Invoke(type, null, methodName, args); }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            var value = type.GetField(fieldName).GetValue(null);
            return new T { type = value.GetType(), instance = value };
        }
    }
}
