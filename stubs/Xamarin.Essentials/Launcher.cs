// Stand-in for the Xamarin.Essentials package's Launcher, Browser, Share, Sms, PhoneDialer and
// Vibration: with no browser, share sheet, messaging, dialer or vibrator, each request is recorded
// in Platform.Requests for the host to show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            Platform.Record($"Launcher.OpenAsync {uri}");
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Platform.Record($"Browser.OpenAsync {new Uri(uri)} ({launchMode})");
            return Task.CompletedTask;
        }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Platform.Record($"Share.RequestAsync text \"{request.Title}\": {request.Text} {request.Uri}".TrimEnd());
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            Platform.Record($"Share.RequestAsync file \"{request.Title}\": {request.File?.FullPath}");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public static class Sms
    {
        /// <summary>
        /// A null message throws here, while Xamarin.Essentials opens an empty composer.
        /// </summary>
        public static Task ComposeAsync(SmsMessage message)
        {
            Platform.Record($"Sms.ComposeAsync to {string.Join(",", message.Recipients)}: {message.Body}");
            return Task.CompletedTask;
        }
    }

    public class SmsMessage
    {
        public SmsMessage(string body, string recipient)
        {
            Body = body;
            if (!string.IsNullOrWhiteSpace(recipient)) Recipients.Add(recipient);
        }

        public string Body { get; set; }

        public List<string> Recipients { get; set; } = new List<string>();
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => Platform.Record($"PhoneDialer.Open {number}");
    }

    public static class Vibration
    {
        public static void Vibrate(double duration) => Vibrate(TimeSpan.FromMilliseconds(duration));

        public static void Vibrate(TimeSpan duration) => Platform.Record($"Vibration.Vibrate {duration.TotalMilliseconds} ms");
    }
}
