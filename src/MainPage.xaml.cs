/*
 * Hosts a web view that reloads whenever network reachability changes, and intercepts two link
 * schemes. A binding object tracks connectivity through Xamarin.Essentials and serves as the
 * binding context. Its change notifications are turned into reloads by the page. Navigation to
 * whatsapp links opens the share sheet instead. Waze links go to the platform provider, with an
 * alert if that fails.
 */
using EvteRel.Model;

using System;
using System.ComponentModel;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvteRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        private ConnectivityBindingObject bindingObject;

        public MainPage()
        {
            InitializeComponent();
            bindingObject = new ConnectivityBindingObject();
            // Subscribe before Load, since Load raises notifications right away. Each
            // CheckConnection sets two properties, so the web view reloads twice per check.
            bindingObject.PropertyChanged += BindingObject_PropertyChanged;
            bindingObject.Load();
            BindingContext = bindingObject;
        }

        /// <summary>
        /// Reacts to every property notification, whatever its name.
        /// </summary>
        private void BindingObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            webView.Reload();
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
        }

        private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.StartsWith("whatsapp://"))
            {
                // Cancel must be set before the first await, because this async void handler
                // returns to its caller there and the navigation decision is read at that point.
                e.Cancel = true;
                await Share.RequestAsync(new ShareTextRequest
                {
                    Title = "באר התורה",
                    Text = "באר התורה - אפליקציה המספקת מידע מעודכן אודות זמני תפילות ושיעורים המתקיימים בבאר יעקב.",
                    Uri = "https://play.google.com/store/apps/details?id=com.syrelor.beerhatora&gl=IL"
                });
            }
            else if (e.Url.StartsWith("waze://"))
            {
                try
                {
                    e.Cancel = true;
                    // Any exception from the provider, including one caused by a null
                    // CurrentProvider, falls into the catch and shows an alert.
                    await App.CurrentProvider.OpenMapAsync(e.Url);
                }
                catch
                {
                    e.Cancel = true;
                    await DisplayAlert("משהו השתבש", "לא ניתן לנווט ליעד המבוקש", "סגור", FlowDirection.RightToLeft);
                }
            }
        }
    }

    public class ConnectivityBindingObject : INotifyPropertyChanged
    {
        private bool loaded;

        public void Load()
        {
            var connectivity = Connectivity.NetworkAccess;
            CheckConnection(connectivity);

            // Subscribes to a static event, so calling Load again adds a duplicate subscription.
            CheckConnectionContinuously();
        }

        public bool Loaded
        {
            get => loaded;
            set
            {
                loaded = value;
                OnPropertyChanged("Loaded");
            }
        }

        private bool hasInternet;
        public bool HasInternet
        {
            get => hasInternet;
            set
            {
                hasInternet = value;
                OnPropertyChanged("HasInternet");
            }
        }


        private bool noInternet;
        public bool NoInternet
        {
            get => noInternet;
            set
            {
                noInternet = value;
                OnPropertyChanged("NoInternet");
            }
        }


        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void CheckConnection(NetworkAccess connectivity)
        {
            // The two flags are always opposite. For example, ConstrainedInternet gives NoInternet
            // true and HasInternet false.
            NoInternet = connectivity != NetworkAccess.Internet;
            HasInternet = connectivity == NetworkAccess.Internet;
        }

        public void CheckConnectionContinuously()
        {
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            CheckConnection(e.NetworkAccess);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
