// A plain stand-in for the OneSignal push service, which is not served here: it only prints
// what the app asked of it.
using System;

namespace OneSignalSDK.Xamarin
{
    public class OneSignal
    {
        public static OneSignal Default { get; } = new OneSignal();

        public void Initialize(string appId) => Console.WriteLine($"[push] initialised with app id {appId}");

        public void PromptForPushNotificationsWithUserResponse() => Console.WriteLine("[push] asked to prompt for push notifications");
    }
}
