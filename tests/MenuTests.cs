/*
 * Drives the Menu scene with clicks, keys and waits. It checks stage stepping and prices, the
 * saved game mode, stage and coat purchases, the cat's slides between panels, and how the
 * background and preview camera fit the screen. Every test starts from the fresh prefs that Play
 * sets up, presets only the keys it needs, and reads widgets back by name through the helpers
 * below.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static string Text (string name) { return Find<UILabel>(name).text; }
	static string SpriteName (string name) { return Find<UISprite>(name).spriteName; }
	/// <summary>
	/// Unity's implicit bool conversion is true only when GameObject.Find returned an object.
	/// </summary>
	static bool Shown (string name) { return GameObject.Find(name); }
	static Vector3 Cat { get { return GameObject.Find("Gato").transform.position; } }
	static string Material (string name) { return Find<Renderer>(name).material.name; }

	[Fact]
	public void TheStagesStepBothWaysAndShowTheirPriceWhileLocked ()
	{
		// With Level3 marked bought, the Space stage shows no price and shows the GameMode
		// control, while the unbought Medieval stage shows 250 and the buy sprite.
		PlayerPrefs.SetInt("Level3Bought", 1);
		Host.Start("Menu");
		// Pase1 on the first stage keeps Egypt, so stepping back stops there.
		Do("click Pase1");
		Assert.Equal("Egypt", Text("LevelLabel"));
		Do("click Pase2");
		Assert.Equal("Medieval", Text("LevelLabel"));
		Assert.Equal("iconomedievals", SpriteName("LevelIcon"));
		Assert.Equal("250", Text("CoinCost"));
		Assert.Equal("buy", SpriteName("Dance"));
		Assert.True(Shown("CoinIconCost"));
		Assert.False(Shown("GameMode"));
		Do("click Pase2", "click Pase2");
		Assert.Equal("Space", Text("LevelLabel"));
		Assert.Equal("iconoespaciasl", SpriteName("LevelIcon"));
		Assert.Equal("", Text("CoinCost"));
		Assert.Equal("dance2", SpriteName("Dance"));
		Assert.True(Shown("GameMode"));
		Do("click Pase1", "click Pase1", "click Pase1");
		Assert.Equal("Egypt", Text("LevelLabel"));
		Assert.Equal("iconoegipto", SpriteName("LevelIcon"));
		Assert.False(Shown("CoinIconCost"));
	}

	[Fact]
	public void TheGameModesStepAndAreSaved ()
	{
		// The saved mode 2 is not restored: opening the menu shows Sequences and writes 0 back.
		PlayerPrefs.SetInt("GameMode", 2);
		Host.Start("Menu");
		Assert.Equal("Sequences", Text("GameModeLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Do("click pase2GameMode");
		Assert.Equal("Blocks", Text("GameModeLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		// Two more steps from Blocks still end on Endurance, and three steps back end on
		// Sequences, so the mode stops at 2 and at 0 rather than wrapping.
		Do("click pase2GameMode", "click pase2GameMode");
		Assert.Equal("Endurance", Text("GameModeLabel"));
		Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		Do("click pase1GameMode", "click pase1GameMode", "click pase1GameMode");
		Assert.Equal("Sequences", Text("GameModeLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
	}

	[Fact]
	public void DanceBuysALockedStageOrFlashesTheCoins ()
	{
		PlayerPrefs.SetInt("Monedas", 300);
		Host.Start("Menu");
		Assert.Equal("X 300", Text("Coins"));
		// 300 coins less the 250 Medieval price leaves 50, shown as X 50, and the stage switches
		// to the dance sprite with GameMode shown.
		Assert.Contains("[sound] MenuNGUI: buy", Do("click Pase2", "click Dance"));
		Assert.Equal(50, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Bought"));
		Assert.Equal("X 50", Text("Coins"));
		Assert.Equal("dance2", SpriteName("Dance"));
		Assert.True(Shown("GameMode"));
		Assert.False(Shown("CoinIconCost"));

		// The next stage costs more than the 50 left, so Dance flashes the coins red for less than
		// 1.5 s and changes nothing.
		Do("click Pase2", "click Dance", "wait 0.05");
		Assert.Equal(Color.red, Find<UILabel>("Coins").color);
		Do("wait 1.5");
		Assert.Equal(Color.white, Find<UILabel>("Coins").color);
		Assert.Equal(50, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level3Bought"));
		Assert.Equal("buy", SpriteName("Dance"));
	}

	[Fact]
	public void PlayAndDanceLoadTheStageAfterAnAd ()
	{
		Host.Start("Menu");
		// With no FirstTime saved, Play logs Primera Vez que juega and loads Level1 within 0.1 s.
		Assert.Contains("[analytics] Primera Vez que juega", Do("click Play", "wait 0.1"));
		Assert.Equal("Level1", Application.loadedLevelName);

		PlayerPrefs.SetInt("Level3Bought", 1);
		// On this second start the same click instead slides the cat off to the left and stays in
		// the menu.
		Host.Start("Menu");
		Do("click Play", "wait 1.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Cat.x < -5.5f);
		string dance = Do("click Pase2", "click Pase2", "click Dance", "wait 0.1");
		// The ad must be printed before the session event, and Level3 must be loaded within 0.1 s.
		Assert.True(dance.IndexOf("[ad] interstitial shown") < dance.IndexOf("[analytics] Sesion Level3"));
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void TheCatSlidesThePanelsToggleAndTheButtonsSettle ()
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		Host.Start("Menu");
		// The Customize button's scale tween is still running 0.3 s after the click and has
		// stopped at scale one by 1.3 s.
		Do("click Customize", "wait 0.3");
		Assert.True(Find<TweenScale>("Customize").enabled);
		Do("wait 1");
		Assert.False(Find<TweenScale>("Customize").enabled);
		Assert.Equal(Vector3.one, GameObject.Find("Customize").transform.localScale);
		Assert.True(Cat.y > 2.75f);
		Do("click BackCustomize", "wait 1");
		Assert.True(Cat.y <= 0);
		Do("click Play", "wait 1.5");
		Assert.True(Cat.x < -5.5f);
		Do("click BackLevel", "wait 1.5");
		// Back from the level panel, the cat returns near x 0, within -0.1 to 0.2.
		Assert.InRange(Cat.x, -0.1f, 0.2f);

		Do("click CoatsOrHats");
		// CoatsOrHats swaps between the Hats and Coats panels, hiding the other one.
		Assert.Equal("Hats", Text("Banner"));
		Assert.False(Shown("Coats"));
		Assert.True(Shown("NoHat"));
		Do("click CoatsOrHats");
		Assert.Equal("Coats", Text("Banner"));
		Assert.False(Shown("Hats"));

		// The coming-soon notice is still up 2.9 s after the click and gone by 3.1 s.
		Do("click Shop", "wait 2.9");
		Assert.True(Shown("ShopComingSoon"));
		Do("wait 0.2");
		Assert.False(Shown("ShopComingSoon"));
	}

	[Fact]
	public void TheCustomizeShopPreviewsEquipsAndSells ()
	{
		PlayerPrefs.SetInt("Monedas", 100);
		PlayerPrefs.SetInt("Persian", 1);
		Host.Start("Menu");
		Do("click Birman");
		Assert.Equal("birmanHead", Material("Head"));
		Assert.Equal("50", Text("CoatCost"));
		Assert.True(Shown("Lock") && Shown("CoinCoatIcon") && Shown("BuyCoat"));
		// Previewing Birman does not save it: Coat is still empty, and BackCustomize puts the
		// white head back.
		Assert.Equal("", PlayerPrefs.GetString("Coat"));
		Do("click BackCustomize");
		Assert.Equal("whiteHead", Material("Head"));
		Assert.False(Shown("BuyCoat"));

		// Persian is owned, so clicking it saves it as the Coat and dresses the model at once,
		// with no lock.
		Do("click Persian");
		Assert.Equal("Persian", PlayerPrefs.GetString("Coat"));
		Assert.Equal("persianBody", Material("EarL"));
		Assert.False(Shown("Lock"));
		Do("click White");
		Assert.Equal("White", PlayerPrefs.GetString("Coat"));
		Assert.Equal("whiteBody", Material("Body"));

		Do("click CoatsOrHats", "click DesertHat");
		Assert.Equal("750", Text("CoatCost"));
		Assert.True(Shown("DesertHatModel"));
		// 750 exceeds the 100 coins, so the buy flashes the coins red and DesertHat stays
		// unbought.
		Do("click BuyCoat", "wait 0.05");
		Assert.Equal(Color.red, Find<UILabel>("Coins").color);
		Assert.Equal(0, PlayerPrefs.GetInt("DesertHat"));
		Do("click NoHat");
		Assert.False(Shown("DesertHatModel"));

		Do("click CoatsOrHats", "click Birman");
		// 100 coins less Birman's 50 leaves 50. The coat is recorded as owned and equipped, so it
		// stays on after BackCustomize.
		Assert.Contains("[analytics] Compra objeto: Birman", Do("click BuyCoat"));
		Assert.Equal(50, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal("X 50", Text("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Birman"));
		Assert.Equal("Birman", PlayerPrefs.GetString("Coat"));
		Assert.False(Shown("BuyCoat"));
		Do("click BackCustomize");
		Assert.Equal("birmanHead", Material("Head"));

		Assert.Contains("[sound] Gato: miau", Do("click Gato"));
		Assert.EndsWith("Happy", Find<Renderer>("Face").material.mainTexture.name);
	}

	[Fact]
	public void TheBackgroundFollowsTheAspectAndThePreviewItsCorners ()
	{
		Host.Start("Menu");
		// The expected values are written as fractions: 0.1 × 1280 / 720 ≈ 0.1778 for the
		// background, and 496 / 1280 = 0.3875 and 288 / 1280 = 0.225 for the preview's x and
		// width.
		Assert.Equal(0.1f * 1280 / 720, GameObject.Find("Background").transform.localScale.y, 4);
		Camera preview = Find<Camera>("PreviewCamera");
		Assert.Equal(496f / 1280, preview.rect.x, 4);
		Assert.Equal(0.2f, preview.rect.y, 4);
		Assert.Equal(288f / 1280, preview.rect.width, 4);
		Assert.Equal(0.4f, preview.rect.height, 4);
		Assert.Equal(0.4f, preview.orthographicSize, 4);
	}
}
