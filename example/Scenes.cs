// The scenes as the engine's editor would hold them, built in code: objects, components, inspector
// values and the NGUI buttons' bindings. Art and sound are blank placeholders that carry a name.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indexed by level number minus one, in the same order as the menus' stage lists.
	/// </summary>
	static readonly string[] stages = { "Egypt", "Medieval", "Space" };

	public static void Register ()
	{
		Engine.scenes["Splash"] = Splash;
		// The three levels share one builder, which reads the loaded level's name to choose its
		// music.
		foreach (string level in new[] { "Level1", "Level2", "Level3" }) Engine.scenes[level] = Level;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["MenuClassic"] = MenuClassic;
	}

	static void Splash ()
	{
		Begin();
		GameObject splash = Obj("Splash");
		Add<GUITexture>(splash).texture = Tex("splash");
		Add<Splash>(splash);
	}

	static void Level ()
	{
		// Begin returns the tagged main camera, and the camera switch goes on that same object.
		Add<CameraSwitch>(Begin());
		Add<GoogleAnalytics>(Obj("GoogleAnalytics"));
		Simon simon = Add<Simon>(Obj("Simon"));
		BeatManager beat = Add<BeatManager>(Obj("BeatManager"));
		// Engine.Load sets loadedLevelName before it builds, so for "Level2" the character at
		// index 5 is '2', and '2' - '1' gives 1. That selects "Medieval", so the clip is
		// "musicMedieval", 60 seconds long and looping. The names must keep a single digit from 1
		// to 3 at index 5, or the index falls outside stages.
		Speaker(beat.gameObject, "music" + stages[Application.loadedLevelName[5] - '1'], 60).loop = true;
		SoundManager sound = Add<SoundManager>(Obj("SoundManager"));
		// This source starts with no clip; Play prints "no clip" until a clip is set on it.
		Speaker(sound.gameObject, null, 0);
		// Each of these clips takes the default length of 0.5 seconds, which is how long isPlaying
		// stays true after Play.
		sound.sonido1 = Clip("boton1");
		sound.sonido2 = Clip("boton2");
		sound.sonido3 = Clip("boton3");
		sound.fail = Clip("fail");
		sound.gato1 = Clip("miau1");
		sound.gato2 = Clip("miau2");
		sound.gato3 = Clip("miau3");
		sound.gato4 = Clip("miau4");
		sound.purr = Clip("purr");
		GUIManager gui = Add<GUIManager>(Obj("GUIManager"));
		ScoreManager score = Add<ScoreManager>(Obj("ScoreManager"));
		ControlManager control = Add<ControlManager>(Obj("ControlManager"));
		ChartboostAdLevels ads = Add<ChartboostAdLevels>(Obj("Ads"));

		GameObject instructor = Obj("GatoInstructor", -4);
		Add<Animator>(instructor);
		// Obj stores the given coordinates as the position itself, and the parent does not offset
		// them, so this face sits at x -4 like its cat.
		GameObject instructorFace = Obj("CaraInstructor", -4, 1, 0, instructor);
		Add<Renderer>(instructorFace).material = Mat("caraInstructor", "whiteNormal");
		Blink blink = Add<Blink>(instructorFace);
		blink.normal = Tex("whiteNormal");
		blink.parpadeo = Tex("whiteBlink");
		GameObject player = Obj("GatoPlayer");
		Add<Animator>(player);
		Speaker(player, "miau", 1);
		CatClick catClick = Add<CatClick>(player);
		// The player's face gets the full set of coat faces from Face, and Simon is given the same
		// ExpresionManager below.
		catClick.expresion = Face(Obj("CaraPlayer", 0, 1, 0, player));

		simon.beatManager = beat;
		simon.soundManager = sound;
		simon.guiManager = gui;
		simon.controlManager = control;
		simon.expresionManager = catClick.expresion;
		simon.espera = 0.2f;
		simon.numeroDeSecuencias = 4;
		simon.scoreManager = score;
		// Both cats already carry an Animator, added before these managers.
		simon.gatoInstructor = Add<AnimationManager>(instructor);
		simon.gatoPlayer = Add<AnimationManager>(player);
		simon.numVidas = 3;
		string[] moves = { "left", "center", "right" };
		control.botones = new AnimacionBotones[3];
		for (int i = 0; i < 3; i++)
		{
			// The three buttons sit at x -2, 0 and 2 on row -3, with sprites left, center and
			// right. Each command is the button's index, 0 to 2.
			control.botones[i] = Add<AnimacionBotones>(Sprite("Boton" + i, moves[i], 2 * i - 2, -3).gameObject);
			control.botones[i].sonido = sound;
			control.botones[i].beat = beat;
			control.botones[i].comando = i;
			control.botones[i].factorCrecimiento = 1;
		}
		// The same three objects in the same order, so botonesIA[i] and control.botones[i] are one
		// button.
		simon.botonesIA = control.botones.Select(b => b.gameObject).ToArray();
		control.simon = simon;
		control.animManager = simon.gatoPlayer;
		score.guiManager = gui;
		ads.guiManager = gui;

		beat.musicBase = 4;
		beat.step = 4;
		// bpm and bpmOri start equal at 110.
		beat.bpm = beat.bpmOri = 110;
		beat.increaseBPM = 10;
		beat.sonido = sound;
		beat.juego = simon;

		gui.adsLevel = ads;
		gui.simon = simon;
		gui.beatManager = beat;
		gui.score = Label("Score", "0", -6, 4);
		gui.highScore = Label("HighScore", "0", 6, 4);
		gui.message = Label("Message", "", 0, 3);
		gui.multiplier = Sprite("Multiplier", "x1", -6, 3);
		// Range(1, 9) yields 1 through 9, so there are nine names, "x1" to "x9". The next line
		// makes textures with the same names, in the same order.
		gui.multSprites = Enumerable.Range(1, 9).Select(n => "x" + n).ToArray();
		gui.multTexture = gui.multSprites.Select(Tex).ToArray();
		gui.Vida = Tex("vida");
		gui.vida1 = Sprite("Vida1", "vida", 4, 3).gameObject;
		gui.vida2 = Sprite("Vida2", "vida", 5, 3).gameObject;
		gui.vida3 = Sprite("Vida3", "vida", 6, 3).gameObject;
		// The overlay starts inactive, so Show skips it and Find can't reach it.
		gui.overlay = Sprite("Overlay", "overlay", 0, 0, null, false).gameObject;
		// The game-over layer starts inactive, so every label and button under it is inactive in
		// hierarchy and out of reach of click until the layer is activated.
		gui.gameOverLayer = Obj("GameOver", 0, 0, 0, null, false);
		gui.coinsAdded = Label("CoinsAdded", "+ ", 1, 1, gui.gameOverLayer);
		gui.coinsTotal = Label("CoinsTotal", "= ", 1, 0, gui.gameOverLayer);
		gui.scoreNumberGo = Label("ScoreNumberGo", "", -1, 1, gui.gameOverLayer);
		gui.highScoreNumberGo = Label("HighScoreNumberGo", "", -1, 0, gui.gameOverLayer);
		// Each binding is a method of this gui instance, run by Host.Do after the object's
		// OnMouseDown.
		gui.home = NguiButton("Home", -2, -2, gui.gameOverLayer, gui.HomeTouch);
		gui.replay = NguiButton("Replay", 0, -2, gui.gameOverLayer, gui.ReplayTouch);
		// The ads button is inactive on its own as well as under the layer, so activating the
		// layer alone still leaves it hidden.
		gui.adsButton = NguiButton("AdsButton", 2, -2, gui.gameOverLayer, gui.AdvertizingTouch, null, false);
	}

	static void Menu ()
	{
		Begin();
		Add<GoogleAnalytics>(Obj("GoogleAnalytics"));
		// At z 5 the background lies behind the cat at z 0, with the camera at -10.
		Add<GUIAspectRatioScale>(Obj("Background", 0, 0, 5));
		ExpresionManager face;
		TextureSeter seter = Cat(0, out face);
		Speaker(seter.gameObject, "miau", 1);
		Add<CatClick>(seter.gameObject).expresion = face;
		// This camera is not tagged MainCamera, so Camera.main still finds the camera from Begin.
		UIViewport viewport = Add<UIViewport>(Obj("PreviewCamera", 0, 0, -10));
		Add<Camera>(viewport.gameObject);
		viewport.topLeft = Obj("ViewportTopLeft", -2, 1).transform;
		viewport.bottomRight = Obj("ViewportBottomRight", 2, -3).transform;
		CoinManager coins = Add<CoinManager>(Obj("Coins", 6, 4));
		// The coin label sits on the Coins object itself, at (6, 4).
		coins.monedas = Add<UILabel>(coins.gameObject);
		MenuNGUI menu = Add<MenuNGUI>(Obj("MenuNGUI"));
		Speaker(menu.gameObject, "buy", 1);
		menu.ad = Add<ChartboostAdMenu>(Obj("Ads"));
		menu.ad.menu = menu;
		menu.coinManager = coins;
		menu.textureSeter = seter;
		menu.gato = seter.transform;
		// The coming-soon panel starts inactive, along with its label.
		menu.ShopContainer = Obj("ShopComingSoon", 0, 0, 0, null, false);
		Add<ShopComingSoon>(menu.ShopContainer);
		Label("ComingSoon", "Coming soon", 0, 0, menu.ShopContainer);
		ButtonsAnim anim = Add<ButtonsAnim>(Obj("ButtonsAnim"));
		TextureSelectorNew shop = Add<TextureSelectorNew>(Obj("Customizer"));
		Speaker(shop.gameObject, "buy", 1);
		shop.textureSeter = seter;
		shop.expresion = face;
		shop.coinManager = coins;

		// Each binding calls the button animation first and the menu after it, in the order
		// written.
		anim.playButton = NguiButton("Play", 0, -2, null, () => { anim.Play(); menu.Play(); menu.MoveCatToLeft(); });
		anim.customizeButton = NguiButton("Customize", -2, -3, null, () => { anim.Customize(); menu.MoveCatUp(); });
		NguiButton("Shop", 2, -3, null, menu.Shop);

		GameObject stagePanel = Obj("Stages", 3);
		menu.levelsNames = stages;
		menu.levelLabel = Label("LevelLabel", "", 3, 2, stagePanel);
		menu.levelIcon = Sprite("LevelIcon", "iconoegipto", 3, 0, stagePanel);
		NguiButton("Pase1", 1, 0, stagePanel, menu.Pase1);
		NguiButton("Pase2", 5, 0, stagePanel, menu.Pase2);
		// The dance button shows the sprite "dance2", not its own name. The next line hands the
		// menu that same object's UISprite.
		anim.danceButton = NguiButton("Dance", 3, -2, stagePanel, () => { anim.Dance(); menu.Dance(); }, "dance2");
		menu.danceButton = anim.danceButton.GetComponent<UISprite>();
		// The coin icon for a stage's cost starts hidden, while its cost label starts active with
		// empty text.
		menu.coinIconCost = Sprite("CoinIconCost", "coin", 2, -1, stagePanel, false).gameObject;
		menu.coinCost = Label("CoinCost", "", 3, -1, stagePanel);
		anim.backLevelButton = NguiButton("BackLevel", 5, -3, stagePanel, () => { anim.BackLevel(); menu.MoveCatToOriginLeft(); });
		menu.containerGameMode = Obj("GameMode", 3, -4, 0, stagePanel);
		menu.gameModesNames = new[] { "Sequences", "Blocks", "Endurance" };
		menu.gameModeLabel = Label("GameModeLabel", "", 3, -4, menu.containerGameMode);
		NguiButton("pase1GameMode", 1, -4, menu.containerGameMode, menu.pase1GameMode);
		NguiButton("pase2GameMode", 5, -4, menu.containerGameMode, menu.pase2GameMode);

		GameObject customize = Obj("CustomizePanel", 0, -3);
		menu.bannerLabel = Label("Banner", "Coats", 0, -2, customize);
		NguiButton("CoatsOrHats", 3, -2, customize, menu.CoatsOrHats);
		anim.backCustomizeButton = NguiButton("BackCustomize", -5, -2, customize, () => { anim.BackCustomize(); menu.MoveCatToOriginUp(); shop.Back(); });
		menu.coatContainer = Obj("Coats", 0, -4, 0, customize);
		anim.coatWhite = NguiButton("White", -5, -4, menu.coatContainer, () => { anim.CoatWhite(); shop.White(); });
		anim.coatBirman = NguiButton("Birman", -3, -4, menu.coatContainer, () => { anim.CoatBirman(); shop.Birman(); });
		anim.coatPersian = NguiButton("Persian", -1, -4, menu.coatContainer, () => { anim.CoatPersian(); shop.Persian(); });
		anim.coatDesert = NguiButton("Desert", 1, -4, menu.coatContainer, () => { anim.CoatDesert(); shop.Desert(); });
		anim.coatMedieval = NguiButton("Medieval", 3, -4, menu.coatContainer, () => { anim.CoatMedieval(); shop.Medieval(); });
		anim.coatAstronaut = NguiButton("Astronaut", 5, -4, menu.coatContainer, () => { anim.CoatAstronaut(); shop.Astronaut(); });
		// Coats start shown and hats hidden, so only the coat buttons can be clicked until the
		// panel is switched.
		menu.hatContainer = Obj("Hats", 0, -4, 0, customize, false);
		anim.hatNoHat = NguiButton("NoHat", -3, -4, menu.hatContainer, () => { anim.HatNoHat(); shop.NoHat(); });
		anim.hatDesert = NguiButton("DesertHat", -1, -4, menu.hatContainer, () => { anim.HatDesert(); shop.DesertHat(); });
		anim.hatMedieval = NguiButton("MedievalHat", 1, -4, menu.hatContainer, () => { anim.HatMedieval(); shop.MedievalHat(); });
		anim.hatAstronaut = NguiButton("AstronautHat", 3, -4, menu.hatContainer, () => { anim.HatAStronaut(); shop.AstronautHat(); });
		shop.coatCostText = Label("CoatCost", "", 4, -5, customize);
		shop.coinCoatIcon = Sprite("CoinCoatIcon", "coin", 3, -5, customize, false).gameObject;
		shop.candado = Sprite("Lock", "candado", 0, 0, customize, false).gameObject;
		// The buy button starts inactive, and the button animation and the shop hold the same
		// object.
		anim.buyButton = shop.buyCoat = NguiButton("BuyCoat", 5, -5, customize, () => { anim.Buy(); shop.BuyCoat(); }, null, false);
	}

	/// <summary>The menu drawn with GUIText and GUITexture, driven by Button.press.</summary>
	static void MenuClassic ()
	{
		// Begin also clears Host.buttons, and this scene binds none, so clicks here reach only
		// OnMouseDown.
		Begin();
		Add<GoogleAnalytics>(Obj("GoogleAnalytics"));
		ExpresionManager face;
		TextureSeter seter = Cat(-3, out face);
		CoinManager coins = Add<CoinManager>(Obj("Coins", 6, 4));
		coins.monedas = Add<UILabel>(coins.gameObject);
		Menu menu = Add<Menu>(Obj("Menu"));
		Speaker(menu.gameObject, "buy", 1);
		TextureSelector shop = Add<TextureSelector>(Obj("Customizer"));
		Speaker(shop.gameObject, "buy", 1);
		shop.textureSeter = menu.textureSeter = seter;
		shop.expresion = face;
		shop.coinManager = menu.coinManager = coins;
		menu.gato = seter.transform;
		menu.textureSelector = shop;
		menu.ShopContainer = Obj("ShopComingSoon", 0, 0, 0, null, false);
		Add<ShopComingSoon>(menu.ShopContainer);
		Add<GUIText>(menu.ShopContainer).text = "Coming soon";
		// The Back button is kept in no field; only its Button component reacts to it.
		ClassicButton("Back", -5, 4, null);

		GameObject title = Obj("Container1");
		menu.container1 = title.transform;
		menu.play = ClassicButton("Play", 0, -2, title).transform;
		menu.customize = ClassicButton("Customize", -2, -3, title).transform;
		menu.shop = ClassicButton("Shop", 2, -3, title).transform;

		GameObject customize = Obj("Container2", 0, -1);
		menu.container2 = customize.transform;
		menu.coatText = Text("CoatText", "Coats", 0, -2, customize);
		ClassicButton("Pase5", -2, -2, customize);
		ClassicButton("Pase6", 2, -2, customize);
		menu.coatContainer = Obj("Coats", 0, -4, 0, customize);
		menu.hatContainer = Obj("Hats", 0, -4, 0, customize, false);
		string[] coats = { "White", "Birman", "Persian", "Desert", "Medieval", "Astronaut" };
		// Coat buttons fall at x = 2i - 5, that is -5, -3, -1, 1, 3 and 5. Hat buttons below use
		// 2i - 3, that is -3 to 3.
		for (int i = 0; i < coats.Length; i++) ClassicButton(coats[i], 2 * i - 5, -4, menu.coatContainer);
		string[] hats = { "NoHat", "DesertHat", "MedievalHat", "AstronautHat" };
		for (int i = 0; i < hats.Length; i++) ClassicButton(hats[i], 2 * i - 3, -4, menu.hatContainer);
		shop.coatCostText = Text("CoatCost", "", 4, -5, customize);
		shop.coinCoatIcon = Picture("CoinCoatIcon", "coin", 3, -5, customize, false);
		shop.candado = Picture("Lock", "candado", 0, 0, customize, false);
		shop.buyCoat = ClassicButton("BuyCoat", 5, -5, customize, false);

		GameObject stagePanel = Obj("Container3", 0, 1);
		menu.container3 = stagePanel.transform;
		menu.levelsNames = stages;
		// Three textures in the order of stages: Egypt, Medieval, Space.
		menu.levelTexture = new[] { Tex("iconoegipto"), Tex("iconomedievals"), Tex("iconoespaciasl") };
		menu.levelText = Text("LevelText", "", 3, 2, stagePanel);
		menu.levelIcon = Picture("LevelIcon", "iconoegipto", 3, 0, stagePanel).GetComponent<GUITexture>();
		menu.gameMode = Text("GameModeText", "Sequences", 3, -4, stagePanel);
		ClassicButton("Pase1", 1, 0, stagePanel);
		ClassicButton("Pase2", 5, 0, stagePanel);
		menu.danceTexture = Tex("dance");
		menu.buyTexture = Tex("buy");
		menu.danceButton = ClassicButton("Dance", 3, -2, stagePanel).GetComponent<GUITexture>();
		// The picture made the button's texture "Dance"; here it is replaced with the shared
		// "dance" texture that the menu holds.
		menu.danceButton.texture = menu.danceTexture;
		menu.coinIconCost = Picture("CoinIconCost", "coin", 2, -1, stagePanel, false);
		menu.coinCost = Text("CoinCost", "", 3, -1, stagePanel);
	}

	/// <summary>
	/// Text always makes an active object, unlike Picture, which takes an active flag.
	/// </summary>
	static GUIText Text (string name, string text, float x, float y, GameObject parent)
	{
		GUIText t = Add<GUIText>(Obj(name, x, y, 0, parent));
		t.text = text;
		return t;
	}

	static GameObject Picture (string name, string texture, float x, float y, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, x, y, 0, parent, active);
		// Every classic picture is scaled to 0.2 by 0.1, so Show lists its scale.
		go.transform.localScale = new Vector3(0.2f, 0.1f, 1);
		Add<GUITexture>(go).texture = Tex(texture);
		return go;
	}

	/// <summary>A GUITexture that raises Button.press with its name.</summary>
	static GameObject ClassicButton (string name, float x, float y, GameObject parent, bool active = true)
	{
		// The button's texture carries the button's own name.
		GameObject go = Picture(name, name, x, y, parent, active);
		Add<Button>(go);
		return go;
	}

	/// <summary>The menu cat, turned to face the camera, with its coats, hats and face.</summary>
	static TextureSeter Cat (float z, out ExpresionManager face)
	{
		GameObject gato = Obj("Gato", 0, 0, z);
		// Euler(0, 180, 0) turns half a turn about y, giving the quaternion (0, 1, 0, 0).
		// Translate on this cat then moves it along flipped x and z.
		gato.transform.rotation = Quaternion.Euler(0, 180, 0);
		TextureSeter seter = Add<TextureSeter>(gato);
		seter.earL = Add<Renderer>(Obj("EarL", -0.5f, 1.5f, z, gato));
		seter.earR = Add<Renderer>(Obj("EarR", 0.5f, 1.5f, z, gato));
		seter.head = Add<Renderer>(Obj("Head", 0, 1, z, gato));
		seter.body = Add<Renderer>(Obj("Body", 0, 0, z, gato));
		seter.whiteHead = Mat("whiteHead");
		seter.whiteBody = Mat("whiteBody");
		seter.persianHead = Mat("persianHead");
		seter.persianBody = Mat("persianBody");
		seter.birmHead = Mat("birmanHead");
		seter.birmBody = Mat("birmanBody");
		seter.desertHead = Mat("desertHead");
		seter.desertBody = Mat("desertBody");
		seter.medievalHead = Mat("medievalHead");
		seter.medievalBody = Mat("medievalBody");
		seter.astronautHead = Mat("astronautHead");
		seter.astronautBody = Mat("astronautBody");
		// The three hat models start inactive and share one spot above the head.
		seter.desertHat = Obj("DesertHatModel", 0, 2, z, gato, false);
		seter.medievalHat = Obj("MedievalHatModel", 0, 2, z, gato, false);
		seter.astronautHat = Obj("AstronautHatModel", 0, 2, z, gato, false);
		// The face sits 0.1 nearer the camera than the rest of the cat.
		face = Face(Obj("Face", 0, 1, z - 0.1f, gato));
		return seter;
	}

	/// <summary>The player's face: five faces (blink, happy, purr, surprise, normal) for each coat.</summary>
	static ExpresionManager Face (GameObject go)
	{
		Add<Renderer>(go).material = Mat("cara", "whiteNormal");
		ExpresionManager face = Add<ExpresionManager>(go);
		// Each coat gets five textures in a fixed order: for "birman" these are birmanBlink,
		// birmanHappy, birmanPurr, birmanSurprise and birmanNormal.
		Func<string, Texture[]> faces = coat => new[] { "Blink", "Happy", "Purr", "Surprise", "Normal" }.Select(f => Tex(coat + f)).ToArray();
		face.birmanTexture = faces("birman");
		face.persianTextura = faces("persian");
		face.whiteTextura = faces("white");
		face.desertTextura = faces("desert");
		face.medievalTextura = faces("medieval");
		face.astronautTextura = faces("astronaut");
		return face;
	}

	/// <summary>
	/// Clearing the bindings matters because the old scene's objects are gone. The camera is tagged
	/// so that Camera.main finds it.
	/// </summary>
	static GameObject Begin ()
	{
		Host.buttons.Clear();
		GameObject cam = Obj("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		return cam;
	}

	/// <summary>
	/// Objects made here are registered with the engine as they are created. While a scene is being
	/// built, SetActive sends no messages; Engine.Load refreshes the roots once build ends.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	static Texture Tex (string name)
	{
		// Art is a named object only, and Show prints that name.
		return new Texture { name = name };
	}

	static Material Mat (string name, string texture = null)
	{
		return new Material { name = name, mainTexture = texture == null ? null : Tex(texture) };
	}

	static AudioClip Clip (string name, float length = 0.5f)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>
	/// The length is in seconds and sets how long isPlaying stays true after Play. A null clip name
	/// leaves the source without a clip.
	/// </summary>
	static AudioSource Speaker (GameObject go, string clip, float length)
	{
		AudioSource source = Add<AudioSource>(go);
		source.clip = clip == null ? null : Clip(clip, length);
		return source;
	}

	static UILabel Label (string name, string text, float x, float y, GameObject parent = null)
	{
		UILabel label = Add<UILabel>(Obj(name, x, y, 0, parent));
		label.text = text;
		return label;
	}

	static UISprite Sprite (string name, string sprite, float x, float y, GameObject parent = null, bool active = true)
	{
		UISprite s = Add<UISprite>(Obj(name, x, y, 0, parent, active));
		s.spriteName = sprite;
		return s;
	}

	/// <summary>An NGUI button: a sprite with a press tween, bound to what it calls.</summary>
	static GameObject NguiButton (string name, float x, float y, GameObject parent, Action onClick, string sprite = null, bool active = true)
	{
		// The sprite name defaults to the object's name when none is given.
		GameObject go = Sprite(name, sprite ?? name, x, y, parent, active).gameObject;
		// The tween starts disabled, so the button does not swing its scale until the tween is
		// enabled.
		Add<TweenScale>(go).enabled = false;
		Host.buttons[go] = onClick;
		return go;
	}
}
