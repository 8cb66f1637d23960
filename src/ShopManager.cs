/*
 * Handles in-app purchases and weapon-slot unlocks, stored as PlayerPrefs flags: slot 2, 3 and 4
 * map to "Gun1", "Gun2" and "Gun3", and "Buy" = 1 marks the all-slots purchase. Static Init
 * subscribes the billing events and initialises the biller. Start caches the four store items in
 * static fields, which Update and the purchase methods read, so Start must run first. BuyAdColony
 * unlocks the first locked slot after a video ad is shown.
 */
using UnityEngine;
using Unibill;

public class ShopManager : MonoBehaviour 
{
	private static PurchasableItem AllSlots;
	private static PurchasableItem SlotII;
	private static PurchasableItem SlotIII;
	private static PurchasableItem SlotIV;

	public TextMesh AllSlotsPrice;
	public TextMesh SlotIIPrice;
	public TextMesh SlotIIIPrice;
	public TextMesh SlotIVPrice;
	
	public static ShopManager instance;
	
	/// <summary>
	/// Slot number 2–4 chosen by BuyAdColony; if all three are unlocked it keeps its previous
	/// value.
	/// </summary>
	private int availableGun;
	
	private void Start()
	{
		instance = this;
		AllSlots = Unibiller.GetPurchasableItemById("com.zensazo_entertainment.deadshooter.allslots");
		SlotII = Unibiller.GetPurchasableItemById("com.zensazo_entertainment.deadshooter.slot2");
		SlotIII = Unibiller.GetPurchasableItemById("com.zensazo_entertainment.deadshooter.slot3");
		SlotIV = Unibiller.GetPurchasableItemById("com.zensazo_entertainment.deadshooter.slot4");
	}
	
	private void Update()
	{
		// Comparing first avoids reassigning the text each frame; it needs Start to have found the
		// item.
		if(AllSlots.localizedPriceString != AllSlotsPrice.text)
		{
			AllSlotsPrice.text = AllSlots.localizedPriceString;
		}
	}
	
	public static void Init()
	{
		// The handlers are added with +=, so each extra Init call subscribes them again.
		Unibiller.onTransactionsRestored += HandleonTransactionsRestored;
		Unibiller.onPurchaseFailed += HandleonPurchaseFailed;
		Unibiller.onPurchaseComplete += onPurchased;
		Unibiller.onBillerReady += onInitialised;
		
		Unibiller.Initialise();
	}

	private static void HandleonTransactionsRestored (bool obj)
	{
		if(obj)
		{
			// Sets the flag only when the restore succeeded and the count is exactly 1.
			if(Unibiller.GetPurchaseCount("com.zensazo_entertainment.deadshooter.allslots") == 1)
			{
				PlayerPrefs.SetInt("Buy",1);
			}
		}
	}

	public static void onPurchased(PurchasableItem item)
	{
		// Sets "Buy" for whichever item completes; no item check is made here.
		PlayerPrefs.SetInt("Buy",1);
	}

	private static void HandleonPurchaseFailed (Unibill.PurchaseFailedEvent obj)
	{
		
	}
	
	private void BuyAll() 
	{
		Unibiller.initiatePurchase(AllSlots);
	}
	
	private void BuyAdColony()
	{
		// Picks the lowest locked slot. Example: Gun1 = 1 and Gun2 = 0 give availableGun = 3.
		if(PlayerPrefs.GetInt("Gun1",0) == 0)
		{
			availableGun = 2;
		}
		else if(PlayerPrefs.GetInt("Gun2",0) == 0)
		{
			availableGun = 3;
		}
		else if(PlayerPrefs.GetInt("Gun3",0) == 0)
		{
			availableGun = 4;
		}
		if(MoPubUniversal.IsVideoInterstitialReady(AdManager.videoId) && Application.internetReachability != NetworkReachability.NotReachable)
		{
			MoPubUniversal.ShowVideoInterstitial(AdManager.videoId);
			// The unlock runs 0.5 s after the ad starts and is called by its string name, so
			// renaming weaponBought breaks the call.
			Invoke("weaponBought",0.5f);
		}
	}
	
	private void weaponBought()
	{
		if(availableGun == 2)
		{
			PlayerPrefs.SetInt("Gun1",1);
		}
		if(availableGun == 3)
		{
			PlayerPrefs.SetInt("Gun2",1);
		}
		if(availableGun == 4)
		{
			PlayerPrefs.SetInt("Gun3",1);
		}
		
	}
	
    public static void onInitialised(UnibillState result)
	{
		UnityEngine.Debug.Log(result);
	}
	
	public static void onTransactionsRestored(bool success)
	{
	}
	
	private static void AddSlot(PurchasableItem item)
	{
		// Matches by reference against the items cached in Start. The all-slots item also removes
		// the banner.
		if(item == SlotII)
		{
			PlayerPrefs.SetInt("Gun1",1);
		}
		if(item == SlotIII)
		{
			PlayerPrefs.SetInt("Gun2",1);
		}
		if(item == SlotIV)
		{
			PlayerPrefs.SetInt("Gun3",1);
		}
		if(item == AllSlots)
		{
			PlayerPrefs.SetInt("Buy",1);
			MoPubUniversal.DestroyBanner();
		}
	}
	
	public void VideoWatched(int gunSlot)
	{
		// Same slot-to-key mapping as weaponBought; any other gunSlot value changes nothing.
		if(gunSlot == 2)
		{
			PlayerPrefs.SetInt("Gun1",1);
		}
		if(gunSlot == 3)
		{
			PlayerPrefs.SetInt("Gun2",1);
		}
		if(gunSlot == 4)
		{
			PlayerPrefs.SetInt("Gun3",1);
		}
	}
	
	public static void onCancelled(PurchasableItem item)
	{
	}
	
	public static void onFailed(PurchasableItem item)
	{
	}
}
