/*
 * Platform-specific IProvider implementations that supply tab colours, navigation-bar visibility
 * and map opening. The Android version hands the URL straight to the system launcher. The iOS
 * version pulls latitude and longitude out of the URL and opens the map in driving mode.
 */
using EvteRel.Utilities;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace EvteRel.Model
{
    public class AndroidProvider : IProvider
    {
        public Color TabsBarBackgroundColor => ResourcesHelper.Get<Color>("Primary");

        public Color TabsBarTextColor => Color.White;

        public bool HasNavigationBar => false;

        public async Task OpenMapAsync(string url)
        {
            await Launcher.OpenAsync(url);
        }
    }

    public class IOSProvider : IProvider
    {
        public async Task OpenMapAsync(string url)
        {
            // Coordinates are read between the first '=' and the first '&'. For "x?q=1.5,%202.5&z"
            // the substring is "1.5,%202.5", which splits into "1.5" and "2.5" once spaces and %20
            // are removed.
            int start = url.IndexOf("=") + 1;
            int end = url.IndexOf("&");
            var data = url.Substring(start, end - start)
                .Split(',')
                .Select(t => t.Trim(' ').Replace("%20", ""))
                .ToArray();
            var latitude = Convert.ToDouble(data[0]);
            var longitude = Convert.ToDouble(data[1]);

            var location = new Location(latitude, longitude);
            var options = new MapLaunchOptions { NavigationMode = NavigationMode.Driving };

            await Map.OpenAsync(location, options);
        }

        public Color TabsBarBackgroundColor => Color.White;

        public Color TabsBarTextColor => ResourcesHelper.Get<Color>("Primary");

        public bool HasNavigationBar => true;
    }
}
