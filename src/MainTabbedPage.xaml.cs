/*
 * Hosts the app's tabs: it opens on the last child page and styles the tab bar and navigation bar
 * from an injected IProvider. The window title is bound to a MainTabbedPageModel. Its MyTitle is
 * copied from the selected tab whenever the tab changes, so the bindings refresh.
 */
using EvteRel.Model;
using EvteRel.Pages;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvteRel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainTabbedPage : TabbedPage
    {
        /// <summary>
        /// Static, so every MainTabbedPage instance shares and updates this one title model.
        /// </summary>
        private static MainTabbedPageModel model = new MainTabbedPageModel();

        public MainTabbedPage(IProvider provider)
        {
            InitializeComponent();

            CurrentPage = Children.Last();

            tabsPage.BarBackgroundColor = provider.TabsBarBackgroundColor;
            tabsPage.BarTextColor = provider.TabsBarTextColor;

            Title = CurrentPage.Title;
            BindingContext = model;

            NavigationPage.SetHasNavigationBar(this, provider.HasNavigationBar);
        }

        private void tabsPage_CurrentPageChanged(object sender, EventArgs e)
        {
            model.MyTitle = CurrentPage.Title;
        }
    }

    public class MainTabbedPageModel : INotifyPropertyChanged
    {
        public string myTitle;

        public string MyTitle
        {
            get => myTitle;

            set
            {
                myTitle = value;

                // Raising the event with the property's name lets XAML bindings to MyTitle pick up
                // the new tab title.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MyTitle)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
