/*
 * A product bought from the app store.
 */

namespace Clicker
{
    public class AppStoreProduct
    {
        public string id;
    }
}
