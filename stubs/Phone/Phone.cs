// A plain stand-in for the phone: it loads the app the way its platform head does, shows its pages as
// text and turns typed commands into the events a touch screen and the network would raise.
using EvteRel.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace EvteRel.Phone
{
    public class Phone
    {
        private static readonly object alerts = new object();

        private readonly App app;

        private readonly WebView webView;

        /// <summary>
        /// The pages on the screen, from the root down to the current tab or pushed page.
        /// </summary>
        private List<Page> shown = new List<Page>();

        static Phone()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[alert] {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
        }

        public Phone(string platform)
        {
            var services = new PhonePlatform(platform == "ios" ? Device.iOS : Device.Android);
            Device.PlatformServices = services;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
            app = new App(platform == "ios" ? new IOSProvider() : (IProvider)new AndroidProvider());
            webView = Descendants(app.MainPage).OfType<WebView>().First();
            webView.ReloadRequested += (sender, e) => Console.WriteLine("[web view] reload");
            Show();
        }

        /// <summary>
        /// The tabbed page's navigation, opened over the main page by "tabs"; null while the main page shows.
        /// </summary>
        public NavigationPage Tabs { get; private set; }

        /// <summary>
        /// Runs one typed command; returns what the phone has to say of it, or null.
        /// </summary>
        public string Do(string command)
        {
            var words = command.Split(' ', 2);
            string said = null;
            switch (words[0])
            {
                case "link":
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = words[1] }, words[1]);
                    webView.SendNavigating(navigating);
                    if (navigating.Cancel)
                        said = "navigation cancelled";
                    else
                    {
                        webView.Source = words[1];
                        said = "loads " + words[1];
                    }
                    break;
                case "offline":
                    Connectivity.NetworkAccess = NetworkAccess.None;
                    break;
                case "online":
                    Connectivity.NetworkAccess = NetworkAccess.Internet;
                    break;
                case "tabs":
                    Tabs = new NavigationPage(new MainTabbedPage(App.CurrentProvider));
                    break;
                case "tab":
                    var tabbedPage = (TabbedPage)Tabs.RootPage;
                    tabbedPage.CurrentPage = tabbedPage.Children[int.Parse(words[1])];
                    break;
                case "tap":
                    Descendants(shown.Last()).OfType<ListView>().First().NotifyRowTapped(int.Parse(words[1]), null);
                    break;
                case "back":
                    if (Tabs.StackDepth > 1)
                        Tabs.PopAsync();
                    else
                        Tabs = null;
                    break;
                default:
                    said = "commands: link URL, offline, online, tabs, tab N, tap N, back, quit";
                    break;
            }
            Show();
            return said;
        }

        public string Screen()
        {
            var lines = new List<string>();
            foreach (var page in shown)
            {
                if (NavigationPage.GetTitleView(page) is Label title)
                    lines.Add("title: " + title.Text);
                if (page is TabbedPage tabs)
                {
                    lines.Add("tabs: " + string.Join(" | ", tabs.Children.Select(t => t == tabs.CurrentPage ? $"[{t.Title}]" : t.Title)));
                    lines.Add($"tab bar: {tabs.BarBackgroundColor.ToHex()}, text {tabs.BarTextColor.ToHex()}; navigation bar "
                        + (NavigationPage.GetHasNavigationBar(tabs) ? "shown" : "hidden"));
                }
                if (page is ContentPage content && content.Content != null)
                    lines.AddRange(Lines(content.Content));
            }
            return string.Join(Environment.NewLine, lines);
        }

        private static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        /// <summary>
        /// The text of an element's visible parts; a list's rows are its cells, made from its ItemTemplate.
        /// </summary>
        private static IEnumerable<string> Lines(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return Enumerable.Empty<string>();
            switch (element)
            {
                case Label label:
                    return new[] { label.Text };
                case WebView webView:
                    return new[] { "web view: " + ((UrlWebViewSource)webView.Source).Url };
                case Image image:
                    var file = ((FileImageSource)image.Source).File;
                    return new[] { $"image: {file} ({(File.Exists(Path.Combine(AppContext.BaseDirectory, file)) ? "found" : "missing")})" };
                case ListView list:
                    return list.TemplatedItems.Select((cell, i) => $"row {i}: " + string.Join(" | ", Lines(((ViewCell)cell).View)));
            }
            return ((IElementController)element).LogicalChildren.SelectMany(Lines);
        }

        /// <summary>
        /// Sends Disappearing to the pages that left the screen and Appearing to those that came on it.
        /// </summary>
        private void Show()
        {
            var now = new List<Page>();
            for (Page page = (Page)Tabs ?? app.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
            {
                page.IsPlatformEnabled = true;
                now.Add(page);
            }
            foreach (var page in shown.Except(now))
                page.SendDisappearing();
            foreach (var page in now.Except(shown))
                page.SendAppearing();
            shown = now;
        }
    }
}
