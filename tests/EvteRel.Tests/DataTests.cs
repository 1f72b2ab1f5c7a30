/*
 * Checks the repository and the menu view model against the rows TestSetup writes. Identities
 * restart at 1 there, so Shacharit, Mincha and Ohel Moshe get ids 1, 2 and 3. The repository tests
 * call the database functions directly. The view model test shows the same rows as menu items, and
 * shows Ohel Moshe's rows as prayer items.
 */
using EvteRel.DAL.Repositories;
using EvteRel.ViewModels;
using System.Linq;
using Xunit;

namespace EvteRel.Tests
{
    public class DataTests
    {
        [Fact]
        public void GetMenuReadsOnlyThatTypesRows()
        {
            var menu = new SynagoguesRepository().GetMenu(1).ToList();

            // Lesson belongs to menu 2, so only the three menu 1 rows come back, and only Ohel
            // Moshe points at a parent, Shacharit with id 1.
            Assert.Equal(new[] { "Shacharit", "Mincha", "Ohel Moshe" }, menu.Select(t => t.name));
            Assert.Equal(new int?[] { null, null, 1 }, menu.Select(t => t.parentRef));
        }

        [Fact]
        public void GetPrayersReadsThatRowsPrayersByStartTime()
        {
            var prayers = new SynagoguesRepository().GetPrayers(3).ToList();

            // Vatikin was inserted after Neitz yet comes first, so the rows come back ordered by
            // start time rather than by insertion.
            Assert.Equal(new[] { "06:30", "07:15" }, prayers.Select(t => t.start_time));
            Assert.Equal(new[] { "Vatikin", "Neitz" }, prayers.Select(t => t.subject));
            Assert.All(prayers, t => Assert.Equal(("Ohel Moshe", "31.9,34.8"), (t.synagogue_name, t.coordinate)));
        }

        [Fact]
        public void MenuViewModelListsRootsThenChildrenThenPrayers()
        {
            var roots = new MenuViewModel();
            Assert.Equal(new[] { "Shacharit", "Mincha" }, roots.Items.Select(t => t.Title));
            Assert.All(roots.Items, t => Assert.True(t.IsMenuItem));
            Assert.Equal(120, roots.HeightRequest);

            var children = new MenuViewModel("Shacharit", 1);
            Assert.Equal(new[] { "Ohel Moshe" }, children.Items.Select(t => t.Title));

            var prayers = new MenuViewModel("Ohel Moshe", 3).Items.Cast<PrayerItemViewModel>().ToList();
            Assert.All(prayers, t => Assert.True(t.IsActivityItem && !t.IsMenuItem));
            Assert.Equal(new[] { "06:30", "07:15" }, prayers.Select(t => t.StartTime));
            Assert.Equal(new[] { "Ohel Moshe Vatikin", "Ohel Moshe Neitz" }, prayers.Select(t => t.NameAndSubject));
        }
    }
}
