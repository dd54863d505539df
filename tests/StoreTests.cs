/*
 * Tests the in-game store screen by driving a scripted Play session with wait, click, press, drag
 * and back commands, then checking its text log and the drawn-screen dump. Most tests open the
 * store through the Store helper, which taps the no-ads button and waits for the fade to finish.
 * They cover fading in and out, buying through a product button, scrolling, purchase and inventory
 * events sent straight to the billing event object, a button and SKU mismatch, the back key, and
 * the billing helper's inventory queries.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Waits 0.5 s after the click so the store is past its fade-in, asserts it is active, and
	/// returns the same Play so callers can chain Do calls.
	/// </summary>
	static Play Store(Play p)
	{
		p.Do("wait 3.1", "click NoAdsButton", "wait 0.5");
		Assert.True(p.scene.store.isActive);
		return p;
	}

	[Fact]
	public void NoAdsFadesTheStoreInOverTheHiddenBannerAndItsBackButtonFadesItOut()
	{
		using (Play p = new Play())
		{
			p.Do("wait 3.1", "click NoAdsButton", "wait 0.1");
			Assert.Contains("NoAdsButton\nAdMob: YOUR_BANNER_AD_UNIT_ID hidden", p.Log);
			// At 0.1 s the background alpha still begins with "0.", so the store is mid-fade; by
			// 0.3 s every element is drawn at alpha 1.
			Assert.Contains("drawn [store_background] at 0,0 size 1080x1920 alpha 0.", p.Show());
			p.Do("wait 0.2");
			string screen = p.Show();
			Assert.Contains("drawn [store_navigation_bar] at 0,0 size 1080x180 alpha 1", screen);
			Assert.Contains("drawn [store_logo] at 270,0 size 540x180 alpha 1", screen);
			Assert.Contains("drawn [store_back] at 900,0 size 180x180 alpha 1", screen);
			for (int i = 0; i < GameScene.SkuCount; i++)
				Assert.Contains("drawn [store_button_" + i + "] at 20," + (210 + 208 * i) + " size 1040x168 alpha 1", screen);
			// The point 990,90 lies inside the back button drawn at 900,0 with size 180x180. The
			// store object stays active through the fade-out and is switched off by 0.3 s.
			p.Do("press 990 90", "wait 0.1");
			Assert.True(p.scene.store.gameObject.activeSelf);
			p.Do("wait 0.2");
			Assert.False(p.scene.store.gameObject.activeSelf);
			Assert.False(p.scene.store.isActive);
			Assert.DoesNotContain("OpenIAB: purchase", p.Log);
		}
	}

	[Fact]
	public void ProductButtonBuysItsSkuAndTheUnpaidStoreLeavesTheAds()
	{
		using (Play p = Store(new Play()))
		{
			// Point 540,1300 falls in button 5, which spans y 1250 to 1418, and that button buys
			// no_ads_5.
			p.Do("press 540 1300");
			Assert.Contains("OpenIAB: purchase no_ads_5", p.Log);
			p.Do("wait 0.1");
			Assert.Contains("OpenIAB: purchase failed, not paid: no_ads_5", p.Log);
			Assert.DoesNotContain("destroyed", p.Log);
			Assert.DoesNotContain("PURCHASE", p.Log);
		}
	}

	[Fact]
	public void ListTallerThanTheScreenScrollsAndADragBuysNothing()
	{
		using (Play p = new Play())
		{
			// A shorter screen makes the list taller than the view, so drags scroll it instead of
			// pressing a button.
			Screen.height = 1200;
			Store(p).Do("drag 100", "wait 0.1");
			Assert.Contains("drawn [store_button_0] at 20,110 size", p.Show());
			p.Do("drag 1000", "wait 0.1");
			Assert.Contains("drawn [store_button_5] at 20,1012 size", p.Show());
			Assert.DoesNotContain("OpenIAB: purchase", p.Log);
		}
	}

	[Fact]
	public void APayingStoreRemovesTheAdsAndReportsThePurchase()
	{
		using (Play p = Store(new Play()))
		{
			p.scene.iabEvents.SendMessage("OnPurchaseSucceeded", "no_ads_2");
			Assert.Contains("Play Games: achievement YOUR_ACHIEVEMENT_ID_PURCHASE_2 100", p.Log);
			Assert.Contains("YOUR_BANNER_AD_UNIT_ID destroyed", p.Log);
			// Only log text written after this point is checked, so the destroy message above does
			// not count.
			int from = p.Log.Length;
			p.Do("back", "wait 0.5", "click StartLabel");
			p.Crash();
			p.Do("click RetryButton", "click NoAdsButton");
			Assert.DoesNotContain("YOUR_BANNER_AD_UNIT_ID", p.Log.Substring(from));
		}
	}

	[Fact]
	public void AnOwnedSkuAtLaunchMeansNoAds()
	{
		using (Play p = new Play())
		{
			p.scene.iabEvents.SendMessage("OnQueryInventorySucceeded", "no_ads_1");
			p.Do("wait 3.1");
			Assert.Equal(2, p.Count("OpenIAB: inventory [no_ads_1]"));
			Assert.Contains("YOUR_BANNER_AD_UNIT_ID destroyed", p.Log);
			Assert.DoesNotContain("YOUR_BANNER_AD_UNIT_ID shown", p.Log);
		}
	}

	[Fact]
	public void ButtonsThatDoNotMatchTheSkusStopTheStore()
	{
		using (Play p = new Play(load: false))
		{
			// Dropping the first image leaves one fewer button than SKUs. Load itself passes, and
			// the check throws on the next update.
			p.scene.store.btnImages = p.scene.store.btnImages.Skip(1).ToArray();
			p.scene.Load();
			Assert.Equal("buttons are not matched with skus", Assert.Throws<UnityException>(() => p.Do("wait 0.1")).Message);
		}
	}

	[Fact]
	public void BackKeyClosesTheOpenStoreElseQuitsTheGame()
	{
		using (Play p = Store(new Play()))
		{
			// Do returns true while the game keeps running and false once back quits it with the
			// store closed.
			Assert.True(p.Do("back", "wait 0.3"));
			Assert.False(p.scene.store.gameObject.activeSelf);
			Assert.DoesNotContain("destroyed", p.Log);
			Assert.False(p.Do("back"));
			Assert.Contains("YOUR_BANNER_AD_UNIT_ID destroyed\nApplication.Quit\nthe game quit", p.Log);
		}
	}

	[Fact]
	public void OpenIABUtilAnswersFromTheInventory()
	{
		using (Play p = new Play())
		{
			OpenIABUtil iab = p.scene.iab;
			Assert.False(p.scene.store.isInitializeIAB());
			p.Do("wait 0.1");
			Assert.True(p.scene.store.isInitializeIAB());
			Assert.Same(iab.skuArray, iab.getSkuArray());
			Assert.False(iab.hasPurchases());
			p.scene.iabEvents.SendMessage("OnQueryInventorySucceeded", "no_ads_1");
			Assert.True(iab.hasPurchases());
			Assert.True(iab.hasPurchase(1));
			Assert.False(iab.hasPurchase(0));
			Assert.Equal("no_ads_1", iab.getPurchase(1).Sku);
			// Consuming an unowned SKU logs nothing. An owned one logs the request, then the
			// completion after 0.1 s.
			iab.consumeProduct(0);
			Assert.DoesNotContain("OpenIAB: consume", p.Log);
			iab.consumeProduct(1);
			p.Do("wait 0.1");
			Assert.Contains("OpenIAB: consume no_ads_1\nOpenIAB: consumed no_ads_1", p.Log);
		}
	}
}
