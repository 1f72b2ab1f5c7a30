/*
 * Reads typed values from the application's resource dictionary.
 */
using Xamarin.Forms;

namespace EvteRel.Utilities
{
    class ResourcesHelper
    {
        /// <summary>
        /// Returns default(T) when the key is missing, when the stored value is another type, or
        /// when the lookup throws.
        /// </summary>
        public static T Get<T>(string resourceName)
        {
            try
            {
                if (Application.Current.Resources.TryGetValue(resourceName, out var result))
                    if (result is T)
                        return (T)result;
            }
            catch
            {
                return default(T);
            }

            return default(T);
        }
    }
}
