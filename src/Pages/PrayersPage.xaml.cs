/*
 * Shows one level of a menu and, when a row is tapped, pushes a new instance of itself for the
 * next level. Each instance keeps the title and id it was given and builds a fresh MenuViewModel
 * from them every time it appears.
 */
using System;
using EvteRel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvteRel.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PrayersPage : ContentPage
    {
        #region Fields

        private string menuItemText;

        private int? menuItemId;

        #endregion Fields

        #region Constructors

        public PrayersPage(string menuItemText = null, int? menuItemId = null)
        {
            InitializeComponent();

            this.menuItemText = menuItemText;
            this.menuItemId = menuItemId;
        }

        /// <summary>
        /// The parameterless form passes no title or id, which gives the starting level.
        /// </summary>
        public PrayersPage() : this(null)
        {
        }

        #endregion Constructors

        #region Methods

        protected override void OnAppearing()
        {
            // This is rebuilt on every appearance, including a return from a pushed page.
            BindingContext = new MenuViewModel(menuItemText, menuItemId);

            base.OnAppearing();
        }

        private async void menuListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var selectedItem = e.Item as MenuItemViewModel;

            // Tapping an activity row pushes no page.
            if (selectedItem.IsActivityItem)
            {
                return;
            }

            // The tapped row's title becomes the next page's menuItemText and its id chooses the
            // next level.
            await Navigation.PushAsync(new PrayersPage(selectedItem.Title, selectedItem.Id));
        }
        #endregion Methods
    }
}
