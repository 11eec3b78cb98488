// Stand-in for the Facebook Unity SDK's front door: the static FB class (Init, login state, Login,
// API, Feed, AppRequest) with its nested CompiledFacebookLoader, and the small types around it
// (FBResult, FacebookDelegate, InitDelegate, HttpMethod, IFacebook, FBComponentFactory,
// IfNotExist). FB forwards every call to the IFacebook the platform loader hands it; the loader is
// the project's Facebook.IOSFacebookLoader, and what it hands over is the IOSFacebook stand-in.
// Written from what the project's files call; no vendor code.
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public static class FB
{
    private static IFacebook facebook;
    private static CompiledFacebookLoader loader;
    private static InitDelegate onInitComplete;

    static FB()
    {
        Host.Resetting += () => { facebook = null; loader = null; onInitComplete = null; IsInitialized = false; };
    }

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn => facebook != null && facebook.IsLoggedIn;
    public static string UserId => facebook != null ? facebook.UserId : "";

    /// <summary>Marks FB initialized and loads the platform loader on the SDK's persistent object.
    /// The loader hands over its IFacebook in its Start (or on the first call that needs it), and
    /// then onInitComplete is called.</summary>
    public static void Init(InitDelegate onInitComplete = null)
    {
        IsInitialized = true;
        FB.onInitComplete = onInitComplete;
        loader = FBComponentFactory.GetComponent<Facebook.IOSFacebookLoader>(IfNotExist.AddNew);
        if (facebook != null) CompleteInit();
    }

    private static void CompleteInit()
    {
        InitDelegate callback = onInitComplete;
        onInitComplete = null;
        callback?.Invoke();
    }

    private static IFacebook Platform
    {
        get
        {
            if (facebook == null && loader != null) loader.HandOver();
            if (facebook == null) throw new InvalidOperationException("FB.Init has not been called");
            return facebook;
        }
    }

    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        Platform.Login(scope, callback);
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback = null,
                           Dictionary<string, string> formData = null)
    {
        Platform.API(query, method, callback, formData);
    }

    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
                            string linkDescription = "", string picture = "", string mediaSource = "",
                            string actionName = "", string actionLink = "", string reference = "",
                            Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
    {
        Platform.Feed(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource,
                      actionName, actionLink, reference, properties, callback);
    }

    public static void AppRequest(string message, string[] to = null, List<object> filters = null,
                                  string[] excludeIds = null, int? maxRecipients = null, string data = "",
                                  string title = "", FacebookDelegate callback = null)
    {
        Platform.AppRequest(message, to, filters, excludeIds, maxRecipients, data, title, callback);
    }

    /// <summary>Base of the platform loaders: on Start it hands FB the IFacebook its fb gives.</summary>
    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }

        private void Start()
        {
            HandOver();
        }

        internal void HandOver()
        {
            if (FB.facebook != null) return;
            FB.facebook = fb;
            FB.CompleteInit();
        }
    }
}

namespace Facebook
{
    public class FBResult
    {
        public string Text { get; private set; }
        /// <summary>Null when the call succeeded.</summary>
        public string Error { get; private set; }

        public FBResult(string text, string error = null)
        {
            Text = text;
            Error = error;
        }
    }

    public delegate void FacebookDelegate(FBResult result);

    public delegate void InitDelegate();

    public enum HttpMethod { GET, POST }

    /// <summary>What FB forwards to: one implementation per platform.</summary>
    public interface IFacebook
    {
        bool IsLoggedIn { get; }
        string UserId { get; }
        void Login(string scope, FacebookDelegate callback);
        void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData);
        void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
                  string picture, string mediaSource, string actionName, string actionLink, string reference,
                  Dictionary<string, string[]> properties, FacebookDelegate callback);
        void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds,
                        int? maxRecipients, string data, string title, FacebookDelegate callback);
    }

    public enum IfNotExist { AddNew }

    /// <summary>Finds the SDK's components on one GameObject kept across scene loads.</summary>
    public static class FBComponentFactory
    {
        private static GameObject facebookGameObject;

        static FBComponentFactory()
        {
            Host.Resetting += () => facebookGameObject = null;
        }

        public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
        {
            if (facebookGameObject == null)
            {
                facebookGameObject = new GameObject("UnityFacebookSDKPlugin");
                UnityEngine.Object.DontDestroyOnLoad(facebookGameObject);
            }
            T component = facebookGameObject.GetComponent<T>();
            if (component == null)
                component = facebookGameObject.AddComponent<T>();
            return component;
        }
    }
}
