// Stand-in for the Unibill in-app billing plug-in: no store is reached and nothing is charged.
// Products and prices come from the game's inventory file, unibillInventory.txt. It answers
// unpaid: every purchase fails unless a test's own call has set paymentsSucceed.
using System;
using System.Collections.Generic;
using System.IO;

namespace Unibill
{
    public enum UnibillState
    {
        SUCCESS,
        CRITICAL_ERROR
    }

    public class PurchasableItem
    {
        public string Id;
        public string localizedPriceString;
    }

    public class PurchaseFailedEvent
    {
        public PurchasableItem PurchasedItem;
        public string Reason;
    }

    public static class Unibiller
    {
        public static event Action<UnibillState> onBillerReady;
        public static event Action<PurchasableItem> onPurchaseComplete;
        public static event Action<PurchaseFailedEvent> onPurchaseFailed;
        public static event Action<bool> onTransactionsRestored;

        /// <summary>Only a test sets this; the player's purchases never go through.</summary>
        public static bool paymentsSucceed;

        static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
        static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();

        /// <summary>Reads the inventory: a line a product, its id and its price.</summary>
        public static void Initialise()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "unibillInventory.txt");
            bool found = File.Exists(path);
            if (found)
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2) items[parts[0]] = new PurchasableItem { Id = parts[0], localizedPriceString = parts[1] };
                }
            }
            if (onBillerReady != null) onBillerReady(found ? UnibillState.SUCCESS : UnibillState.CRITICAL_ERROR);
        }

        public static PurchasableItem GetPurchasableItemById(string id)
        {
            PurchasableItem item;
            return items.TryGetValue(id, out item) ? item : null;
        }

        public static void initiatePurchase(PurchasableItem item)
        {
            if (item == null || !paymentsSucceed)
            {
                if (onPurchaseFailed != null) onPurchaseFailed(new PurchaseFailedEvent { PurchasedItem = item, Reason = "Payment declined" });
                return;
            }
            purchases[item.Id] = GetPurchaseCount(item.Id) + 1;
            if (onPurchaseComplete != null) onPurchaseComplete(item);
        }

        public static int GetPurchaseCount(string id)
        {
            int count;
            return purchases.TryGetValue(id, out count) ? count : 0;
        }

        /// <summary>The store keeps completed purchases; restoring succeeds while online.</summary>
        public static void restoreTransactions()
        {
            bool online = UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
            if (onTransactionsRestored != null) onTransactionsRestored(online);
        }
    }
}
