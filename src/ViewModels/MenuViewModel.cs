/*
 * Builds the rows shown for one menu level. The menu tree is loaded once into a static field
 * shared by all instances. With no selected item it lists the root entries. Otherwise it lists the
 * selected item's children, or its prayers when it is an activity group or has no children. Each
 * row becomes a view model, and the list height follows from the row count.
 */
using EvteRel.DAL.Repositories;
using EvteRel.DAL.StoredProcedures;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvteRel.ViewModels
{
    public class MenuViewModel
    {
        public ObservableCollection<MenuItemViewModel> Items { get; set; }

        public string CurrentTabTitle { get; set; }

        public int HeightRequest { get; set; }

        /// <summary>
        /// Holds a deferred Select, so each enumeration reruns ToMenuItem over the sequence
        /// GetMenu(1) returned.
        /// </summary>
        private static IEnumerable<MenuItemViewModel> menu;

        private SynagoguesRepository repository;

        public MenuViewModel(string menuItemText = null, int? menuItemId = null)
        {
            repository = new SynagoguesRepository();
            CurrentTabTitle = menuItemText;
            if (menu == null)
                menu = repository.GetMenu(1).Select(ToMenuItem);

            var itemsList = new List<MenuItemViewModel>();

            if (menuItemText == null)
            {
                itemsList.AddRange(menu.Where(t => !t.ParentId.HasValue));
            }
            else
            {
                // Items are matched by Id; an unknown id yields null and the next line throws.
                var selectedItem = menu.FirstOrDefault(t => t.Id == menuItemId);
                // Leaf items and activity groups show prayers fetched by id instead of submenu
                // entries.
                if (selectedItem.IsActivityGroup || !menu.Any(t => t.ParentId == selectedItem.Id))
                {
                    itemsList.AddRange(repository.GetPrayers(selectedItem.Id).Select(ToMenuItem));

                }
                else
                    itemsList.AddRange(menu.Where(t => t.ParentId == selectedItem.Id));
            }

            // 60 units per row, so three rows give 180.
            HeightRequest = itemsList.Count * 60;

            Items = new ObservableCollection<MenuItemViewModel>(itemsList);
        }

        private MenuItemViewModel ToMenuItem(SpGetMenu item)
        {
            return new MenuItemViewModel
            {
                Title = item.name,
                ParentId = item.parentRef,
                IsMenuItem = true,
                Id = item.id

            };
        }

        /// <summary>
        /// Prayer rows set IsActivityItem but not IsMenuItem.
        /// </summary>
        private MenuItemViewModel ToMenuItem(SpGetPrayers item)
        {
            return new PrayerItemViewModel
            {
                Title = item.synagogue_name,
                IsActivityItem = true,
                StartTime = item.start_time,
                Name = item.synagogue_name,
                Subject = item.subject,
                Coordinate = item.coordinate,
                Id = item.id,
            };
        }
    }
}
