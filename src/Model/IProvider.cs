using System.Threading.Tasks;
using Xamarin.Forms;

namespace EvteRel.Model
{
    /// <summary>
    /// What differs between the platform heads: tab bar colours, the navigation bar and how a map
    /// link is opened.
    /// </summary>
    public interface IProvider
    {
        Color TabsBarBackgroundColor { get; }

        Color TabsBarTextColor { get; }

        bool HasNavigationBar { get; }

        Task OpenMapAsync(string url);
    }
}
