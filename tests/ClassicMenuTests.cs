/*
 * Drives the MenuClassic scene through typed clicks, keys and waits, and checks its panels, stage
 * purchases and shop against the saved prefs. Each test starts the scene with Host.Start on the
 * fresh prefs that Play sets up, then reads objects back by name through the helpers below. Any
 * helper other than Shown throws when the name is not found.
 */
using UnityEngine;
using Xunit;

public class ClassicMenuTests : Play
{
	static string Text (string name) { return Find<GUIText>(name).text; }
	static string Texture (string name) { return Find<GUITexture>(name).texture.name; }
	/// <summary>
	/// Unity's implicit bool conversion turns the result of GameObject.Find into true when an
	/// object was returned and false when it was null.
	/// </summary>
	static bool Shown (string name) { return GameObject.Find(name); }
	static Vector3 Position (string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void ANamedButtonRaisesItsPressAndWobblesBack ()
	{
		Host.Start("MenuClassic");
		Assert.Contains("press", Do("click Shop", "wait 0.1"));
		Assert.True(Shown("ShopComingSoon"));
		// Shortly after the click, the button's scale is away from its resting 0.2 by 0.1 by 1,
		// and one second later it must be back at that value.
		Assert.NotEqual(new Vector3(0.2f, 0.1f, 1), GameObject.Find("Shop").transform.localScale);
		Do("wait 1");
		Assert.Equal(new Vector3(0.2f, 0.1f, 1), GameObject.Find("Shop").transform.localScale);
	}

	[Fact]
	public void PlayCustomizeBackAndEscapeSlideBetweenThePanels ()
	{
		Host.Start("MenuClassic");
		Do("click Play", "wait 0.6");
		Assert.Equal("Level1", Application.loadedLevelName);

		// The restart keeps the saved data from the first run. This time the same click is
		// expected to slide the panels and stay in the menu instead of loading a level.
		Host.Start("MenuClassic");
		Do("click Play", "wait 2");
		Assert.Equal(new Vector3(-4, 0, -3), Position("Gato"));
		Assert.Equal(0, Position("Container3").y);
		Do("key Escape", "wait 2");
		Assert.Equal(new Vector3(0, 0, -3), Position("Gato"));
		Assert.Equal(new Vector3(0, 1, 0), Position("Container3"));

		Do("click Customize", "wait 2");
		Assert.Equal(2.7f, Position("Gato").y);
		Assert.Equal(0, Position("Container2").y);
		Do("click Back", "wait 2");
		Assert.Equal(new Vector3(0, 0, -3), Position("Gato"));
		Assert.Equal(new Vector3(0, -1, 0), Position("Container2"));
		Assert.Equal(Vector3.zero, Position("Container1"));
	}

	[Fact]
	public void TheStagesCost500And1000AndDanceBuysOrLoads ()
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Monedas", 700);
		Host.Start("MenuClassic");
		Do("click Play", "wait 2", "click Pase2");
		Assert.Equal("Medieval", Text("LevelText"));
		Assert.Equal("500", Text("CoinCost"));
		Assert.Equal("buy", Texture("Dance"));
		Assert.Equal("iconomedievals", Texture("LevelIcon"));
		Assert.Contains("[analytics] Compra Nivel 2", Do("click Dance"));
		// 700 coins less the 500 cost leaves 200.
		Assert.Equal(200, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Bought"));
		Assert.Equal("dance", Texture("Dance"));
		Assert.False(Shown("CoinIconCost"));

		// The next stage costs 1000, which is more than the 200 left, so Dance only flashes the
		// coins red and buys nothing.
		Do("click Pase2");
		Assert.Equal("1000", Text("CoinCost"));
		Do("click Dance", "wait 0.05");
		Assert.Equal(Color.red, Find<UILabel>("Coins").color);
		Assert.Equal(0, PlayerPrefs.GetInt("Level3Bought"));

		// The 1.5 s wait outlasts the red flash. Back on the bought second stage, Dance loads the
		// level, but at 0.5 s the menu is still shown and the load lands within the next 0.2 s.
		Do("wait 1.5", "click Pase1", "click Dance", "wait 0.5");
		Assert.Equal("MenuClassic", Application.loadedLevelName);
		Assert.Contains("[analytics] Sesion Level2", Do("wait 0.2"));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void TheShopPreviewsEquipsAndSellsThroughNamedButtons ()
	{
		PlayerPrefs.SetInt("Monedas", 200);
		// Desert is marked as owned, so clicking it below equips and saves it with no buy button,
		// while the unowned Birman only previews.
		PlayerPrefs.SetInt("Desert", 1);
		Host.Start("MenuClassic");
		Do("click Customize", "wait 2", "click Birman");
		Assert.Equal("100", Text("CoatCost"));
		Assert.True(Shown("Lock") && Shown("BuyCoat"));
		Assert.Equal("birmanHead", Find<Renderer>("Head").material.name);
		Do("click Desert");
		Assert.Equal("Desert", PlayerPrefs.GetString("Coat"));
		Assert.False(Shown("BuyCoat"));
		Do("click White");
		Assert.Equal("whiteBody", Find<Renderer>("Body").material.name);

		Do("click Pase5");
		Assert.Equal("Hats", Text("CoatText"));
		Do("click MedievalHat");
		Assert.Equal("2500", Text("CoatCost"));
		Assert.True(Shown("MedievalHatModel"));
		// 2500 is more than the 200 coins, so the buy only flashes the coins red.
		Do("click BuyCoat", "wait 0.05");
		Assert.Equal(Color.red, Find<UILabel>("Coins").color);
		Do("click NoHat");
		Assert.False(Shown("MedievalHatModel"));
		Assert.False(Shown("Lock"));

		Do("click Pase6", "click Birman", "click BuyCoat");
		Assert.Equal("Coats", Text("CoatText"));
		// 200 less Birman's 100 leaves 100, which the coins label mirrors.
		Assert.Equal(100, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal("X 100", Find<UILabel>("Coins").text);
		Assert.Equal("Birman", PlayerPrefs.GetString("Coat"));
		Assert.Equal(1, PlayerPrefs.GetInt("Birman"));
	}
}
