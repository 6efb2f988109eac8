// Stand-in for the Soomla store (a billing service): no payment can be made here, so every purchase
// answers unpaid. Only a test's own call may make the next purchase report as paid.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static event Action<string> OnMarketPurchase;

		internal static void Purchased(string itemId)
		{
			if (OnMarketPurchase != null) OnMarketPurchase(itemId);
		}
	}

	public static class StoreInventory
	{
		static bool paidByTest;

		// For tests only: the next purchase reports as paid.
		public static void PayNextPurchaseForTest() { paidByTest = true; }

		public static void BuyItem(string itemId)
		{
			bool paid = paidByTest;
			paidByTest = false;
			if (paid)
				StoreEvents.Purchased(itemId);
			else
				Console.WriteLine("[Store] " + itemId + ": not paid (no billing here)");
		}
	}
}
