using EvteRel.Pages;
using EvteRel.Utilities;
using EvteRel.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace EvteRel.Tests
{
    /// <summary>
    /// The app as the phone stand-in loads it and uses it.
    /// </summary>
    public class PhoneTests
    {
        /// <summary>
        /// The whole screen of a freshly started app: a single web view at this address.
        /// </summary>
        private const string Site = "web view: http://203.0.113.10:5000/site/index.html";

        private static Phone.Phone Start(string platform)
        {
            // Setting the property also raises ConnectivityChanged; doing it before the phone is
            // built means the new app starts from the online state.
            Connectivity.NetworkAccess = NetworkAccess.Internet;
            return new Phone.Phone(platform);
        }

        [Fact]
        public void StartShowsTheSiteAndSetsUpPush()
        {
            Phone.Phone phone = null;
            // The push calls are printed while the phone is being built, so construction itself
            // runs inside Printed.
            var printed = TestSetup.Printed(() => phone = Start("android"));

            Assert.Equal(Site, phone.Screen());
            Assert.Contains("[push] initialised", printed);
            Assert.Contains("[push] asked to prompt", printed);
        }

        [Fact]
        public void LosingTheConnectionShowsTheImageAndRegainingItReloadsTheSite()
        {
            var phone = Start("android");

            // Going offline reloads the web view and replaces it on screen with the bundled image,
            // which is reported as found in the output folder.
            Assert.Contains("[web view] reload", TestSetup.Printed(() => phone.Do("offline")));
            Assert.Equal("image: no_internet.jpg (found)", phone.Screen());

            Assert.Contains("[web view] reload", TestSetup.Printed(() => phone.Do("online")));
            Assert.Equal(Site, phone.Screen());
        }

        [Fact]
        public void WhatsappLinkGoesToTheShareSheetAndOtherLinksLoad()
        {
            var phone = Start("android");
            string said = null;

            var printed = TestSetup.Printed(() => said = phone.Do("link whatsapp://send?text=x"));
            Assert.Equal("navigation cancelled", said);
            // The whatsapp link is cancelled, and the share sheet receives a title, a text and a
            // Play Store address.
            Assert.Matches(@"^\[share sheet\] \S.* \| \S.* \| https://play\.google\.com/store/apps/details\?id=\S+", printed);

            Assert.Equal("loads https://example.org/", phone.Do("link https://example.org/"));
        }

        [Theory]
        [InlineData("android", "[launcher] waze://?ll=31.7,%2035.2&navigate=yes")]
        [InlineData("ios", "[map] 31.7, 35.2, Driving")]
        public void WazeLinkOpensTheMapApp(string platform, string opened)
        {
            var phone = Start(platform);
            string said = null;

            // For "ll=31.7,%2035.2", Android hands the whole link to the launcher, while iOS opens
            // the map at latitude 31.7 and longitude 35.2 with driving navigation.
            Assert.Contains(opened, TestSetup.Printed(() => said = phone.Do("link waze://?ll=31.7,%2035.2&navigate=yes")));
            Assert.Equal("navigation cancelled", said);
        }

        [Fact]
        public void WazeLinkTheMapCannotReadShowsTheAlert()
        {
            var phone = Start("ios");
            string said = null;

            Assert.Contains("[alert] משהו השתבש: לא ניתן לנווט ליעד המבוקש [סגור]", TestSetup.Printed(() => said = phone.Do("link waze://?ll=31.7")));
            Assert.Equal("navigation cancelled", said);
        }

        [Theory]
        [InlineData("android", "tab bar: #FF4169E1, text #FFFFFFFF; navigation bar hidden")]
        [InlineData("ios", "tab bar: #FFFFFFFF, text #FF4169E1; navigation bar shown")]
        public void TabsOpenOnPrayersAndTheTitleFollowsTheTab(string platform, string bar)
        {
            var phone = Start(platform);

            phone.Do("tabs");
            // The tabs open on the last of three tabs, whose title sits in the title view; Replace
            // drops the carriage returns that Environment.NewLine adds on Windows.
            Assert.StartsWith($"title: תפילות\ntabs: בתי כנסת | שיעורי תורה | [תפילות]\n{bar}\n", phone.Screen().Replace("\r", ""));

            phone.Do("tab 0");
            Assert.StartsWith("title: בתי כנסת\ntabs: [בתי כנסת] | ", phone.Screen().Replace("\r", ""));
        }

        [Fact]
        public void TappingAMenuRowPushesItsPageAndAPrayerRowPushesNothing()
        {
            var phone = Start("android");
            phone.Do("tabs");

            // Row 1 is Mincha; its pushed page lists the 13:30 prayer, whose null subject leaves
            // "Mincha" followed by a bare space.
            phone.Do("tap 1");
            var pushed = Assert.IsType<PrayersPage>(phone.Tabs.CurrentPage);
            Assert.Equal("Mincha", ((MenuViewModel)pushed.BindingContext).CurrentTabTitle);
            Assert.Contains("row 0: 13:30 | Mincha ", phone.Screen());

            // A prayer row is not a menu item, so tapping it pushes nothing and the same page
            // stays on top.
            phone.Do("tap 0");
            Assert.Same(pushed, phone.Tabs.CurrentPage);

            phone.Do("back");
            Assert.Equal(1, phone.Tabs.StackDepth);
        }

        [Fact]
        public void ResourcesHelperGivesTheDefaultForAMissingKeyOrAnotherType()
        {
            Start("android");

            // Primary holds a Color, so asking for it as a string gives null, just as a missing
            // key gives default(Color).
            Assert.Equal(Color.FromHex("#4169E1"), ResourcesHelper.Get<Color>("Primary"));
            Assert.Equal(default(Color), ResourcesHelper.Get<Color>("Missing"));
            Assert.Null(ResourcesHelper.Get<string>("Primary"));
        }
    }
}
