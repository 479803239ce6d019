// Stands in for the Unity engine's platform services: the device's Java classes (Android),
// the sign-in service behind Social and the analytics service. Each only logs what it is asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log($"Android: {className}.{methodName}({string.Join(", ", args)})");
            // Logs the call and returns default(T) without reaching Java, whereas Unity returns
            // the Java method's result.
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)Activator.CreateInstance(typeof(T), className + "." + fieldName);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; internal set; } = new LocalUser();

        public sealed class LocalUser
        {
            public bool signInSucceeds = true;

            public bool authenticated { get; internal set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = signInSucceeds;
                Debug.Log("Social: signed in " + authenticated);
                callback(authenticated);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // The callback is never invoked here, whereas Unity reports the outcome through it.
            Debug.Log($"Social: achievement {achievementID} {progress}");
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements overlay");
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log($"Analytics: {customEventName} {string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value))}");
        }
    }
}
