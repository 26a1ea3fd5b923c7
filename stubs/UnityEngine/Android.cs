// Stand-in for the native Android app behind Unity's AndroidJavaClass: not Unity's code and not the
// app. Each call is kept in Calls for the host to read; CallStatic<T> answers from Answers, which the
// host sets (default(T) otherwise).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public static readonly List<string> Calls = new List<string>();
        public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();

        public AndroidJavaClass(string className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Calls.Add(methodName + "(" + string.Join(", ", args) + ")");
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            object answer;
            return Answers.TryGetValue(methodName, out answer) ? (ReturnType)answer : default(ReturnType);
        }
    }
}
