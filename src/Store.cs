/*
 * Plain stand-in for the app store billing service, which this build has no SDK for: it answers
 * unpaid, VIP is never active and no purchase is ever reported.
 */
using System;

namespace Clicker
{
    public class Store
    {
        public bool IsInitialized { get { return true; } }

        public bool VipActive { get { return false; } }

        public event Action<AppStoreProduct> onPurchased;
    }
}
