/*
 * Plays the rhythm levels by reading what the game prints. Turn waits for the player's turn and
 * parses the master cat's moves from the animation log, Copy clicks them back, and Miss clicks a
 * wrong button. Block and Lose chain these into a full block and a game over. The tests then check
 * score, lives, multiplier, game modes, the game over buttons, pause and the cats' faces against
 * the on-screen labels and saved prefs.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// The index order matches the Boton buttons that Copy clicks, so a parsed move name becomes
	/// the number of its button; a name that is not listed gives -1.
	/// </summary>
	static readonly string[] moves = { "left", "center", "right" };
	/// <summary>
	/// Holds everything printed while the last Turn waited, so tests can look for sounds that
	/// played while the moves were being shown.
	/// </summary>
	string seen = "";

	/// <summary>
	/// Each property looks its object up again on every use, so it follows the scene after a
	/// Host.Start or a reload.
	/// </summary>
	Simon simon { get { return Find<Simon>("Simon"); } }
	GUIManager gui { get { return Find<GUIManager>("GUIManager"); } }
	string message { get { return Find<UILabel>("Message").text; } }

	/// <summary>Waits for the player's turn; returns the moves that the master cat showed meanwhile.</summary>
	int[] Turn ()
	{
		seen = "";
		// Polls in 0.05 s steps for at most 400 steps, which is 20 s of game time, before the
		// assertion below fails.
		for (int i = 0; i < 400 && !simon.playable; i++) seen += Do("wait 0.05");
		Assert.True(simon.playable);
		return Regex.Matches(seen, @"\[anim\] GatoInstructor: (\w+)").Select(m => Array.IndexOf(moves, m.Groups[1].Value)).ToArray();
	}

	string Copy (params int[] sequence)
	{
		// Each click is followed by 0.3 s of waiting, and the output of all the clicks is joined
		// so callers can inspect how the round went.
		return string.Concat(sequence.Select(move => Do("click Boton" + move, "wait 0.3")));
	}

	void Miss ()
	{
		// Adding one modulo 3 always picks a button other than the first shown move; for example,
		// move 2 becomes button 0.
		Copy((Turn()[0] + 1) % 3);
	}

	/// <summary>Level3: two rounds right for 100 points, then the three misses of a game over.</summary>
	void ScoreAHundredAndLose ()
	{
		Host.Start("Level3");
		Copy(Turn());
		Copy(Turn());
		Lose();
	}

	void Lose ()
	{
		Miss();
		Miss();
		Miss();
		// The extra second lets the game over screen settle before the tests read it.
		Do("wait 1");
	}

	/// <summary>Copies rounds right until a block is full; returns what the last round printed.</summary>
	string Block ()
	{
		int[] sequence;
		string last;
		// The do-while copies at least one round. It stops once a round reaches
		// simon.numeroDeSecuencias moves or the message is no longer Good, which is when a block
		// has ended.
		do last = Copy(sequence = Turn());
		while (sequence.Length < simon.numeroDeSecuencias && message == "Good");
		return last;
	}

	[Fact]
	public void ARoundCopiedRightScoresAndGrowsByOne ()
	{
		Host.Start("Level2");
		int[] first = Turn();
		Assert.Single(first);
		// Sounds for moves are numbered from 1 while moves are numbered from 0, so move 0 plays
		// boton1.
		Assert.Contains("[sound] SoundManager: boton" + (first[0] + 1), seen);
		Copy(first);
		Assert.Equal("Good", message);
		Assert.Equal("30", gui.score.text);
		int[] second = Turn();
		Assert.Equal(2, second.Length);
		// The new round keeps the first move and adds one, so its length grows from 1 to 2.
		Assert.Equal(first[0], second[0]);
	}

	[Fact]
	public void AFullBlockIsPurrfectAndSpeedsUp ()
	{
		Host.Start("Level1");
		Assert.Contains("[sound] SoundManager: purr", Block());
		Assert.Equal("Purrfect!", message);
		Assert.Equal("40", gui.score.text);
		Assert.True(gui.multiplier.enabled);
		Assert.Equal("x2", gui.multiplier.spriteName);
		Assert.Equal("whitePurr", Find<Renderer>("CaraPlayer").material.mainTexture.name);
		// After a full block the sequence starts again with a single move.
		Assert.Single(Turn());
		BeatManager beat = Find<BeatManager>("BeatManager");
		// A finished block raises the tempo: 120 bpm, music pitch 1.09, and both cats' animators
		// at speed 1.05.
		Assert.Equal(120, beat.bpm);
		Assert.Equal(1.09f, beat.audio.pitch, 3);
		Assert.Equal(1, beat.audio.volume, 3);
		Assert.Equal(1.05f, Find<Animator>("GatoPlayer").speed, 3);
		Assert.Equal(1.05f, Find<Animator>("GatoInstructor").speed, 3);
	}

	[Fact]
	public void AMissCostsALifeFoldsTheMultiplierAndReplaysTheRound ()
	{
		Host.Start("Level1");
		Block();
		Miss();
		Assert.Equal("Bad", message);
		// The score earned in the block stays after the miss, while losing the life removes Vida3
		// and resets multi to 1.
		Assert.Equal("80", gui.score.text);
		Assert.False(gui.multiplier.enabled);
		Assert.Null(GameObject.Find("Vida3"));
		Assert.NotNull(GameObject.Find("Vida2"));
		Assert.Equal(1, simon.multi);
		Assert.Single(Turn());
	}

	[Fact]
	public void TheLastMissEndsTheGameWithCoinsAndTheLevelsHighScore ()
	{
		PlayerPrefs.SetInt("Monedas", 7);
		ScoreAHundredAndLose();
		Assert.Equal("Game Over", message);
		Assert.Equal("+ 1", gui.coinsAdded.text);
		// 7 saved coins plus 1 earned gives 8, and the high score is kept only under the key of
		// the level that was played.
		Assert.Equal("= 8", gui.coinsTotal.text);
		Assert.Equal(8, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal("100", gui.scoreNumberGo.text);
		Assert.Equal(100, PlayerPrefs.GetInt("HighScoreLevel3"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScoreLevel1"));
		Assert.NotNull(GameObject.Find("Overlay"));
		Assert.NotNull(GameObject.Find("AdsButton"));
		Do("click Home", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheGameOverButtonsDoubleTheCoinsAndReplayWithOrWithoutAnAd ()
	{
		ScoreAHundredAndLose();
		string ad = Do("click AdsButton", "wait 1");
		Assert.Contains("[ad] interstitial shown", ad);
		Assert.Contains("[analytics] Video Publicitario", ad);
		// Starting from 0 saved coins, after the ad both the added label and the saved total read
		// 2.
		Assert.Equal("2", gui.coinsAdded.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Monedas"));
		Assert.Null(GameObject.Find("AdsButton"));

		// The ad was spent on the coins: the replay goes on at once, and caches another.
		string replay = Do("click Replay", "wait 1");
		Assert.DoesNotContain("[ad] interstitial shown", replay);
		Assert.Null(GameObject.Find("GameOver"));
		Assert.Equal("0", gui.score.text);
		Assert.Equal("100", gui.highScore.text);
		Assert.NotNull(GameObject.Find("Vida3"));
		Lose();
		// This time the ads button was not used, so replaying shows an ad first. A loss with no
		// points leaves the coins and the high score as they were.
		Assert.Contains("[ad] interstitial shown", Do("click Replay", "wait 1"));
		Assert.Null(GameObject.Find("GameOver"));
		Assert.Equal(2, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(100, PlayerPrefs.GetInt("HighScoreLevel3"));
	}

	[Fact]
	public void BlocksAndEnduranceGrowBlocksAsSimonSays ()
	{
		PlayerPrefs.SetInt("GameMode", 1);
		Host.Start("Level1");
		Do("wait 0.1");
		// GameMode 1 is read as Blocks, and after one full block the next round has two moves
		// instead of falling back to one.
		Assert.Equal(Simon.PlayModes.Blocks, simon.modoDeJuego);
		Block();
		Assert.Equal(2, Turn().Length);

		PlayerPrefs.SetInt("GameMode", 2);
		Host.Start("Level1");
		int[] block = Turn();
		// GameMode 2 starts with four moves at once, and a correct copy keeps the length at four.
		Assert.Equal(4, block.Length);
		Copy(block);
		Assert.Equal("Purrfect!", message);
		Assert.Equal(4, Turn().Length);
	}

	[Fact]
	public void TheMultiplierStopsAtTheLastSprite ()
	{
		Host.Start("Level1");
		int[] first = Turn();
		// Setting multi to 9 before the first copy makes the following block try to go past the
		// last sprite; it must stay at 9 with no error printed.
		simon.multi = 9;
		Copy(first);
		Block();
		Assert.Equal(9, simon.multi);
		Assert.Equal("x9", gui.multiplier.spriteName);
		Assert.DoesNotContain("[error]", seen + Do("wait 1"));
		Assert.Single(Turn());
	}

	[Fact]
	public void PauseClickTheCatBlinkAndTheCamera ()
	{
		Host.Start("Level1");
		Do("wait 2.5");
		// After 2.5 s the camera sits at x -4. It reaches 0 only once the player's turn has begun
		// and another 0.6 s has passed.
		Assert.Equal(-4, Camera.main.transform.position.x);
		Do("key P");
		// While the game is paused, 3 s of waiting must neither advance Time.time nor print any
		// animation.
		float paused = Time.time;
		Assert.DoesNotContain("[anim]", Do("wait 3"));
		Assert.Equal(paused, Time.time);
		Do("key P");
		Turn();
		Do("wait 0.6");
		Assert.Equal(0, Camera.main.transform.position.x);

		Assert.Contains("[sound] GatoPlayer: miau", Do("click GatoPlayer"));
		Assert.Equal("whiteHappy", Find<Renderer>("CaraPlayer").material.mainTexture.name);
		string master = "", player = "";
		// Samples both faces every 0.05 s for 3 s; each face must show its blink texture at least
		// once.
		for (int i = 0; i < 60; i++)
		{
			Do("wait 0.05");
			master += Find<Renderer>("CaraInstructor").material.mainTexture.name + " ";
			player += Find<Renderer>("CaraPlayer").material.mainTexture.name + " ";
		}
		Assert.Contains("whiteBlink", master);
		Assert.Contains("whiteBlink", player);
	}
}
