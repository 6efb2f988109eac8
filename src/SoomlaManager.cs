/*
 * Starts in-app purchases through Soomla's StoreInventory by item id. When the store raises
 * OnMarketPurchase, it grants that item's pet, gems, rings or marbles through the play scene's UI
 * and counts the purchase. The handler is subscribed only while the component is enabled, so a
 * purchase that completes while it is disabled grants nothing.
 */
using UnityEngine;
using Soomla.Store;

/// <summary>
/// 인앱 결제 (Soomla). 결제가 되면 상품을 지급하고 MissionBuyItems를 센다.
/// </summary>
public class SoomlaManager : Singleton<SoomlaManager>
{
	public const string PET_DOG = "pet_dog";
	public const string STARTER_PACK = "starter_pack";
	public const string GEM_RING_PACK = "gem_ring_pack";
	public const string GEM_MARBLE_PACK = "gem_marble_pack";
	public const string SUPER_VIP = "super_vip";

	void OnEnable()
	{
		StoreEvents.OnMarketPurchase += MarketPurchaseHandler;
	}

	void OnDisable()
	{
		StoreEvents.OnMarketPurchase -= MarketPurchaseHandler;
	}

	public void BuyPetDog() { StoreInventory.BuyItem(PET_DOG); }

	public void BuyStarterPack() { StoreInventory.BuyItem(STARTER_PACK); }

	public void BuyGemRingPack() { StoreInventory.BuyItem(GEM_RING_PACK); }

	public void BuyGemMarblePack() { StoreInventory.BuyItem(GEM_MARBLE_PACK); }

	public void BuySuperVip() { StoreInventory.BuyItem(SUPER_VIP); }

	void MarketPurchaseHandler(string itemId)
	{
		switch (itemId)
		{
		case PET_DOG:
			// If the current scene has no ScenePlayUI, Singleton creates a bare one here, and that
			// one receives the grant.
			Singleton<ScenePlayUI>.Instance.ApplyPetDog(true);
			break;
		case STARTER_PACK:
			Singleton<ScenePlayUI>.Instance.AddGem(300);
			break;
		case GEM_RING_PACK:
			Singleton<ScenePlayUI>.Instance.AddGem(500);
			Singleton<ScenePlayUI>.Instance.AddRing(300);
			break;
		case GEM_MARBLE_PACK:
			Singleton<ScenePlayUI>.Instance.AddGem(500);
			Singleton<ScenePlayUI>.Instance.AddMarble(50);
			break;
		case SUPER_VIP:
			Singleton<ScenePlayUI>.Instance.AddGem(1500);
			Singleton<ScenePlayUI>.Instance.AddRing(500);
			Singleton<ScenePlayUI>.Instance.AddMarble(100);
			break;
		}

		// This is counted and saved for every purchase event, including an item id that matches no
		// case.
		Singleton<RzPlayerPrefs>.Instance.MissionBuyItems++;
		Singleton<RzPlayerPrefs>.Instance.SavePrefs();
	}
}
