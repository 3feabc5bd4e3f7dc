// Stands in for the Facebook SDK (Facebook.Unity) the game calls. A plain stand-in written from the game's calls; the real
// service is not on this machine. Init marks it initialized and calls back; every call logs what it was given (stderr).
// Engine.Resetting makes it uninitialized again, as a new run of the game would find it.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result);

    public interface IShareResult
    {
    }

    public static class FB
    {
        static bool initialized;

        static FB()
        {
            Engine.Resetting += () => initialized = false;
        }

        public static bool IsInitialized
        {
            get { return initialized; }
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            UnityEngine.Debug.Log("FB.Init");
            initialized = true;
            onInitComplete();
        }

        public static void ActivateApp()
        {
            UnityEngine.Debug.Log("FB.ActivateApp");
        }

        public static void LogAppEvent(string logEvent, Dictionary<string, object> parameters)
        {
            UnityEngine.Debug.Log("FB.LogAppEvent " + logEvent + " " + string.Join(", ", parameters));
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            UnityEngine.Debug.Log("FB.ShareLink " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\" " + photoURL);
        }
    }
}
