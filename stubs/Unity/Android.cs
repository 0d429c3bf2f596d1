// Stand-in for Unity's Android bridge (UnityEngine): every call is printed as `android: Class.method(args)` and returns the default (getPackageID: the package name).
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        void Send(string method, object[] args)
        {
            Engine.Print("android: " + className + "." + method + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
        }

        // An object result is a fresh stand-in named after the field or method; a string field reads as its own name.
        // getPackageID answers the app's package name, Application.identifier.
        static T Result<T>(string name)
        {
            if (name == "getPackageID" && typeof(T) == typeof(string)) return (T)(object)Application.identifier;
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
        }

        public void Call(string methodName, params object[] args) { Send(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Send(methodName, args); return Result<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Send(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Send(methodName, args); return Result<T>(methodName); }

        public T GetStatic<T>(string fieldName)
        {
            Engine.Print("android: " + className + "." + fieldName);
            return typeof(T) == typeof(string) ? (T)(object)fieldName : Result<T>(fieldName);
        }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
