/*
 * Flat view-model records for menu rows. The boolean flags mark which kind of row an instance is,
 * and PrayerItemViewModel adds prayer details.
 */
namespace EvteRel.ViewModels
{
    public class MenuItemViewModel
    {
      
        public int Id { get; set; }

        public int? ParentId { get; set; }

        public string Title { get; set; }

        public bool IsActivityGroup { get; set; }
        public bool IsActivityItem { get; set; }

        public bool IsMenuItem { get; set; }

        public bool IsVisible { get; set; }

        public int HeightRequest { get; set; }
    }

    public class PrayerItemViewModel : MenuItemViewModel
    {
        public string StartTime { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Joined with a single space, so a null Subject leaves a trailing space.
        /// </summary>
        public string NameAndSubject { get { return Name + " " + Subject; } }

        public string Subject { get; set; }
        public string Coordinate { get; set; }
    }
}
