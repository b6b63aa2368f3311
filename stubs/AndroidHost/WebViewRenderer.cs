// Stands in for Xamarin.Forms' Android WebView renderer and its web client (FormsWebViewClient):
// a tap on the WebView loads its page over HTTP, the page's text and links are listed, and each
// navigation (the page itself, a tapped link, a redirect) first raises the WebView's Navigating,
// whose handlers may cancel it, and then, once the page is loaded, Navigated.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace GarviRex.AndroidHost
{
    sealed class WebViewRenderer
    {
        static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        static readonly ConditionalWeakTable<WebView, WebViewRenderer> Renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        static readonly Regex Link = new Regex("<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex Head = new Regex("<head.*?</head>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly WebView webView;
        string url;

        /// <summary>The loaded page's text, without its links.</summary>
        public string Text { get; private set; }

        /// <summary>The loaded page's links: where each goes and its text.</summary>
        public List<(string Url, string Text)> Links { get; } = new List<(string Url, string Text)>();

        WebViewRenderer(WebView webView) => this.webView = webView;

        public static WebViewRenderer Of(WebView webView) => Renderers.GetValue(webView, view => new WebViewRenderer(view));

        /// <summary>The page loaded last, else the WebView's source.</summary>
        public string Shown => url ?? (webView.Source as UrlWebViewSource)?.Url;

        /// <summary>A tap on the WebView loads (again) the page it shows.</summary>
        public void Load()
        {
            if (Shown != null)
                Navigate(Shown);
        }

        /// <summary>
        /// Goes to the URL as the web client does: Navigating first, then the page, and a redirect
        /// is one more navigation.
        /// </summary>
        public void Navigate(string to)
        {
            while (true)
            {
                var source = new UrlWebViewSource { Url = to };
                var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, to);
                webView.SendNavigating(navigating);
                if (navigating.Cancel)
                    return;
                using var response = Http.GetAsync(to).GetAwaiter().GetResult();
                if ((int)response.StatusCode / 100 == 3 && response.Headers.Location != null)
                {
                    to = new Uri(new Uri(to), response.Headers.Location).ToString();
                    continue;
                }
                var html = Head.Replace(response.Content.ReadAsStringAsync().GetAwaiter().GetResult(), "");
                url = to;
                Links.Clear();
                foreach (Match match in Link.Matches(html))
                    Links.Add((new Uri(new Uri(to), WebUtility.HtmlDecode(match.Groups[1].Value)).ToString(), Plain(match.Groups[2].Value)));
                Text = Plain(Link.Replace(html, " "));
                webView.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, to,
                    response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure));
                return;
            }
        }

        static string Plain(string html) => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")), "\\s+", " ").Trim();
    }
}
