// Stand-in phone (not the app): plays a FormsWebView's platform renderer. No page is fetched or drawn:
// a load reports progress and the address, or -1009 when the machine has no network; injected scripts
// are printed as the page would run them; history serves WebGoBack.
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Framework.Controls;

namespace PhoneHost
{
    class WebRenderer
    {
        readonly FormsWebView web;
        readonly Phone phone;
        readonly List<string> history = new List<string>();
        readonly HashSet<string> cache = new HashSet<string>();

        public WebRenderer(FormsWebView web, Phone phone)
        {
            this.web = web;
            this.phone = phone;
            web.InjectJavascriptRequested += script => phone.Print("[page] " + script);
            web.ReloadRequested += () => Load(Current, false);
            web.GoBackRequested += GoBack;
            web.ClearCacheRequested += () =>
            {
                phone.Print($"[web] cache cleared ({cache.Count} pages)");
                cache.Clear();
            };
            web.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(FormsWebView.Uri))
                    Load(web.Uri, true);
            };
            if (web.Uri != null)
                Load(web.Uri, true);
        }

        public string Current => history.Count == 0 ? null : history[history.Count - 1];

        /// <summary>The user follows a link in the page.</summary>
        public void Follow(string url) => Load(url, true);

        void GoBack()
        {
            if (history.Count < 2)
            {
                phone.Print("[web] no page to go back to");
                return;
            }
            history.RemoveAt(history.Count - 1);
            Load(Current, false);
        }

        void Load(string url, bool addToHistory)
        {
            if (url == null)
                return;
            if (addToHistory && url != Current)
                history.Add(url);
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                phone.Print("[web] cannot load " + url + ": offline");
                web.HandleNavigationError(-1009, "The Internet connection appears to be offline.");
                return;
            }
            phone.Print((cache.Contains(url) ? "[web] load (cached) " : "[web] load ") + url);
            web.HandleProgress(0.1);
            cache.Add(url);
            web.HandleProgress(1);
            web.HandleLoaded(url);
        }
    }
}
