/*
 * Declares an empty page type with only a parameterless constructor.
 */
using Xamarin.Forms;

namespace EvteRel
{
    class LoadImagePage : Page
    {
        public LoadImagePage() : base()
        {
        }
    }
}
