// Stand-in for Cafe Bazaar's in-app billing. There is no store here: every purchase answers unpaid.
// Only a test's own call may make it answer paid (Paid is visible to the tests alone).
using System;

public class InAppPurchases
{
    private static InAppPurchases instance = new InAppPurchases();

    public static InAppPurchases Instance
    {
        get { return instance; }
    }

    internal bool Paid { get; set; }

    public void Buy(int productIndex, Action<int, bool, string> onResult)
    {
        Console.WriteLine("billing: product " + productIndex + (Paid ? " paid" : " unpaid"));
        onResult(productIndex, Paid, Paid ? Guid.NewGuid().ToString() : null);
    }
}
