/*
 * Starts the application: stores the platform provider in a static field, shows the main page,
 * then initializes OneSignal push notifications and asks the user for notification permission.
 */
using EvteRel.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using OneSignalSDK.Xamarin;

namespace EvteRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Static so pages can reach it; MainPage uses it to open waze links.
        /// </summary>
        public static IProvider CurrentProvider;

        public App(IProvider currentProvider)
        {
            InitializeComponent();
            CurrentProvider = currentProvider;
            MainPage = new MainPage();

            //OneSignal Init
            OneSignal.Default.Initialize("YOUR_ONESIGNAL_APP_ID");
            OneSignal.Default.PromptForPushNotificationsWithUserResponse();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
