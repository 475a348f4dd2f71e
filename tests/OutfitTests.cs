/*
 * Checks the downloaded promotion images, the network test and the outfit buttons. App builds
 * LoadAdsApp, whose LoadXmlImage and TestConnect read file addresses from Remote, and runs 0.1 s
 * for those reads. Promo then adds an XmlImage with a SpriteRenderer and runs one frame, so the
 * image can take the downloaded sprite or hide.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class OutfitTests : Scene
{
	static GameObject App(string list, string test)
	{
		GameObject app = Make("LoadAdsApp");
		app.AddComponent<LoadXmlImage>().url = Remote(list);
		app.AddComponent<TestConnect>().url = Remote(test);
		Host.Run(0.1f);
		return app;
	}

	static XmlImage Promo(bool first)
	{
		XmlImage image = Make<XmlImage>("promo");
		image.isFirst = first;
		image.myXmlImage = image.gameObject.AddComponent<SpriteRenderer>();
		Host.Frame();
		return image;
	}

	[Fact]
	public void PromoImagesShowTheirDownloadAndOpenTheStore()
	{
		LoadXmlImage list = App("promo.xml", "policy.xml").GetComponent<LoadXmlImage>();
		// promo.xml supplies both store ids and an end image 4 pixels wide.
		Assert.Equal(new[] { "com.example.promo.first", "com.example.promo.end" }, new[] { list.GooglePlayId, list.GooglePlayIdEnd });
		Assert.Equal(4, list.mySpriteEnd.texture.width);
		XmlImage first = Promo(true), end = Promo(false);
		Assert.Same(list.mySprite, first.myXmlImage.sprite);
		Assert.Same(list.mySpriteEnd, end.myXmlImage.sprite);
		// gotoLink opens the store page of the first id and destroys its image. DestroyXmlImage
		// only destroys its image, so exactly one URL is recorded.
		Send(first, "gotoLink");
		Send(end, "DestroyXmlImage");
		Host.Frame();
		Assert.False(first || end);
		Assert.Equal(new[] { "market://details?id=com.example.promo.first" }, Host.OpenedURLs);
	}

	[Fact]
	public void PromoImagesHideWithoutNetworkConnectionOrDownload()
	{
		GameObject app = App("none.xml", "policy.xml");
		// A missing list still counts as connected when policy.xml exists, but the id stays null
		// and both promos hide.
		Assert.True(app.GetComponent<TestConnect>().Connected && app.GetComponent<TestConnect>().InternetConnect());
		Assert.Null(app.GetComponent<LoadXmlImage>().GooglePlayId);
		Assert.False(Promo(true).gameObject.activeSelf || Promo(false).gameObject.activeSelf);
		Object.Destroy(app);
		// Without the test file, TestConnect stays unconnected and the promo hides. Even when
		// forced connected, NotReachable makes InternetConnect false.
		app = App("promo.xml", "none.xml");
		Assert.False(app.GetComponent<TestConnect>().Connected);
		Assert.False(Promo(true).gameObject.activeSelf);
		app.GetComponent<TestConnect>().Connected = true;
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(app.GetComponent<TestConnect>().InternetConnect() || Promo(false).gameObject.activeSelf);
	}

	[Fact]
	public void OutfitButtonCyclesTheItemAndShowsTheEndMenusOnce()
	{
		Ads();
		FullScreen screen = GameObject.Find("Main Camera").AddComponent<FullScreen>();
		screen.EnableBanner = true;
		Effects();
		App("promo.xml", "policy.xml");
		ItemManager dress = Make<ItemManager>("dress");
		dress.gameObject.AddComponent<SpriteRenderer>();
		dress.imgs = new[] { Art(), Art() };
		ThayDo button = Make<ThayDo>("button", 0, -3, 1);
		button.item = dress;
		button.isEnd = true;
		button.particles = Make("sparkle");
		button.menu1 = Hidden("menu1");
		button.menu2 = Hidden("menu2");
		Host.Frame();
		// Hovering over the button without a press scales it to 1.1.
		Mouse(0, -3, false);
		Assert.Equal(1.1f, button.transform.localScale.x);
		Mouse(0, -3, true);
		Mouse(0, -3, false);
		// The first click with isEnd shows both menus and spawns a sparkle. It also turns off the
		// banner and its EnableBanner flag, and sets the dress to imgs[0].
		Assert.True(button.menu1.activeSelf && button.menu2.activeSelf && GameObject.Find("sparkle(Clone)"));
		Assert.False(screen.EnableBanner || BannerView.Last.Shown);
		Assert.Same(dress.imgs[0], dress.GetComponent<SpriteRenderer>().sprite);
		button.menu1.SetActive(false);
		// A second click leaves the closed menu1 hidden, so the end menus show only once, and it
		// advances the dress to imgs[1].
		Mouse(0, -3, true);
		Mouse(0, -3, false);
		Assert.False(button.menu1.activeSelf);
		Assert.Same(dress.imgs[1], dress.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ItemManagerWrapsHidesOnANullSlotSavesAndRestores()
	{
		ItemManager item = Make<ItemManager>("hat");
		item.gameObject.AddComponent<SpriteRenderer>();
		item.imgs = new[] { Art(), null, Art() };
		Host.Frame();
		// The second call lands on the null slot, which hides the object and saves index 1 under
		// "hat".
		item.ChangeItem();
		item.ChangeItem();
		Assert.False(On(item));
		Assert.Equal(1, PlayerPrefs.GetInt("hat"));
		// Two more calls wrap past the third entry back to imgs[0] and show the object again.
		item.ChangeItem();
		item.ChangeItem();
		Assert.True(On(item));
		Assert.Same(item.imgs[0], item.GetComponent<SpriteRenderer>().sprite);
		// A new ItemManager on another object named "hat" picks up the saved index 2.
		PlayerPrefs.SetInt("hat", 2);
		ItemManager again = Make<ItemManager>("hat");
		again.gameObject.AddComponent<SpriteRenderer>();
		again.imgs = item.imgs;
		Host.Frame();
		Assert.Same(item.imgs[2], again.GetComponent<SpriteRenderer>().sprite);
	}
}
