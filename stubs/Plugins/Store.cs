// Stand-in for the app store's in-app purchases: no store is reached and every purchase answers unpaid.
// Only a test may set Paid.
using System;

namespace StandIn
{
    public static class Store
    {
        public static bool Paid { get; set; }

        /// <summary>Asks the store for a product; true only when it was paid for.</summary>
        public static bool Purchase(string product) {
            Console.WriteLine("[store] purchase " + product + ": " + (Paid ? "paid" : "unpaid"));
            return Paid;
        }
    }
}
