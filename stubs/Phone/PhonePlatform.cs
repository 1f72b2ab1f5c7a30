// A plain stand-in for the phone's Xamarin.Forms platform: main-thread calls run at once, named
// sizes have fixed numbers, and the rest does nothing.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace EvteRel.Phone
{
    public class PhonePlatform : IPlatformServices, ISystemResourcesProvider
    {
        private static readonly double[] namedSizes = { 14, 10, 12, 16, 20, 14, 22, 28, 18, 12 };

        public PhonePlatform(string runtimePlatform) => RuntimePlatform = runtimePlatform;

        public string RuntimePlatform { get; }

        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => action();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => namedSizes[(int)size];

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public Ticker CreateTicker() => null;

        public Assembly[] GetAssemblies() => new Assembly[0];

        public string GetHash(string input) => input;

        public string GetMD5Hash(string input) => input;

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);

        public IIsolatedStorageFile GetUserStoreForApplication() => null;

        /// <summary>
        /// Opens nothing, whereas a Xamarin.Forms platform hands the URI to the system to open.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
        }

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Starts no timer, so the callback never runs; Xamarin.Forms platforms call it after each
        /// interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
        }
    }
}
