// Stand-in for the Facebook SDK for Unity, a sign-in and sharing service these machines lack:
// only the members that src/ calls. Init calls back at once and nobody is logged in here; each
// dialog hides the game while it writes what it sends to the console, then shows it again.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        static Action<bool> onHideUnity;

        public static bool IsLoggedIn => false;

        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
        {
            FB.onHideUnity = onHideUnity;
            Console.WriteLine("FB.Init");
            onInitComplete();
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, object callback)
        {
            Dialog($"FB.ShareLink {contentURL}");
        }

        public static void AppRequest(string message, string[] to, object filters, string[] excludeIds, int? maxRecipients, string data, string title, object callback)
        {
            Dialog($"FB.AppRequest \"{message}\" titled \"{title}\"");
        }

        static void Dialog(string sent)
        {
            onHideUnity?.Invoke(false);
            Console.WriteLine(sent);
            onHideUnity?.Invoke(true);
        }
    }
}
