// Stand-in for the billing service (the store behind PurchaseManager and UnityEngine.Purchasing).
// The store answers unpaid: a purchase fails and is logged, and no handler runs. Only a test's own
// call may set Pays; then BuyConsumable raises OnPurchaseConsumable with that product.
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseManager : MonoBehaviour
{
    public delegate void OnSuccessConsumable(PurchaseEventArgs args);
    public static event OnSuccessConsumable OnPurchaseConsumable;

    internal static bool Pays = false;
    static readonly string[] consumables = { "money_case", "money_bag", "cheap_transport", "extra_revenue", "speed_up", "big_refill" };

    public void BuyConsumable(int index)
    {
        if (!Pays)
        {
            Debug.Log("Purchase of " + consumables[index] + " failed: the store answered unpaid");
            return;
        }
        OnPurchaseConsumable?.Invoke(new PurchaseEventArgs(consumables[index]));
    }
}

namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        public readonly string product;
        public PurchaseEventArgs(string product) { this.product = product; }
    }
}
