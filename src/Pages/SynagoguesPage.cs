/*
 * A Xamarin.Forms content page that adds no members of its own.
 */
using Xamarin.Forms;

namespace EvteRel.Pages
{
    public class SynagoguesPage : ContentPage
    {
    }
}
