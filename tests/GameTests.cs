/*
 * Tests play the game by feeding commands to Program.Command and reading what it prints, captured
 * through Output, then inspect the components of the active scene. Start resets static state that
 * a scene reload leaves alone, so every test begins the same way. Each WWW connection check goes
 * through a proxy that HttpClient picks up from DefaultProxy. By default that proxy is the closed
 * port, so the game sees no internet; ThroughLocalProxy swaps in a local proxy that answers 200
 * for the length of one action. Tests run one at a time because the scene, the console and that
 * proxy are all shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game's scene through the host's commands, as a player would.</summary>
public class GameTests
{
	// Seeds whose first spins are known: the player rolls 3 then Android 2; the player rolls a six;
	// the player rolls 4 then Android a six.
	const int Three = 2, Six = 9, AndroidSix = 10;
	/// <summary>
	/// Under this proxy, each fetch is expected to fail: the offline run in
	/// ConnectionCheckAtStartShowsAnAdOnlyWhenConnected asserts "No Internet".
	/// </summary>
	static readonly IWebProxy ClosedPort = new WebProxy("http://127.0.0.1:1");

	static GameTests()
	{
		// This is set before any test runs, so no test reaches the real network unless it opts in
		// through ThroughLocalProxy.
		HttpClient.DefaultProxy = ClosedPort;
	}

	/// <summary>Starts the game as the program does; what outlives a scene in the engine starts over too.</summary>
	static string Start(int seed = 1)
	{
		// LoadLevel clears the objects but not these statics. Without this reset, a muted sound, a
		// time scale of 0 or a quit left by an earlier test would carry over; a set quitting flag
		// would make Command run no frames.
		MainMenu.soundOn = true;
		Time.timeScale = 1;
		Engine.quitting = false;
		return Output(() => Program.Start(seed));
	}

	/// <summary>
	/// Commands run in order, and each one prints the screen, so the returned text joins every
	/// command's output.
	/// </summary>
	static string Do(params string[] commands)
	{
		return Output(() => Array.ForEach(commands, Program.Command));
	}

	static string Output(Action act)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		// The finally puts the console back even when an assertion inside act throws, so later
		// output isn't lost in the writer.
		try { act(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	static int Ads(string output)
	{
		// The count of pieces minus one is the count of matches: two shown ads split the text into
		// three pieces, so this gives 2; text with no ad stays one piece and gives 0.
		return output.Split("ad: interstitial").Length - 1;
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		// This looks only at active objects and takes the first in creation order; it gives null
		// when there is none.
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	static string Label(string name)
	{
		// GameObject.Find skips inactive objects, so an inactive or missing label throws here
		// instead of returning text.
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void AdmobAddsShowsTheInterstitialItLoaded()
	{
		Assert.Equal("ad: interstitial " + AdmobAdds.InterstitialUnitId + " shown" + Environment.NewLine, Output(AdmobAdds.Load_Interstitial));
	}

	/// <summary>The one face that touches the pointer.</summary>
	static string FaceUnderPointer()
	{
		var pointer = GameObject.Find("Pointer").transform.position;
		// Single throws if no face, or more than one face, lies within the distance. That makes
		// the check also assert that the pointer rests on exactly one face.
		return Enumerable.Range(1, 6).Select(n => GameObject.Find("Face " + n)).Single(f => Vector3.Distance(f.transform.position, pointer) < .64f).tag;
	}

	/// <summary>Points the connection checks at a local HTTP proxy that answers 200 to every request.</summary>
	static void ThroughLocalProxy(Action act)
	{
		// Port 0 has the operating system pick a free port, which is then read back for the proxy
		// address.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					using var client = listener.AcceptTcpClient();
					var stream = client.GetStream();
					// The request is read and ignored. Every request gets the same empty 200, and
					// the connection closes when the client is disposed.
					stream.Read(new byte[4096]);
					stream.Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"u8);
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try { act(); }
		finally
		{
			HttpClient.DefaultProxy = ClosedPort;
			// Stopping the listener makes AcceptTcpClient throw; the catch then ends the
			// background thread.
			listener.Stop();
		}
	}

	[Fact]
	public void MenuPanels()
	{
		Start();
		var menu = Find<MainMenu>();
		// One second is 60 frames, twice a tween's default half second, so both fades have reached
		// their ends.
		Do("setting", "wait 1");
		Assert.Equal((0, 1), (menu.MainPanel.value, menu.SettingPanel.value));
		Do("back", "wait 1");
		Assert.Equal((1, 0), (menu.MainPanel.value, menu.SettingPanel.value));
		Do("play", "wait 1");
		Assert.Equal((0, 1), (menu.MainPanel.value, menu.ModesPanel.value));
	}

	[Fact]
	public void SoundButtonMutesTheMenuAndEnteringTheGameFollowsIt()
	{
		Start();
		Do("android");
		Assert.False(GameObject.Find("OnSix").GetComponent<AudioSource>().mute);
		Assert.Contains("sound: Wheel", Do("spin"));
		Start();
		var music = GameObject.Find("MenuMusic").GetComponent<AudioSource>();
		var sprite = Find<MainMenu>().SoundSprite;
		Do("sound");
		Assert.Equal((false, true, "sound_0001_Sound-Off"), (MainMenu.soundOn, music.mute, sprite.spriteName));
		Do("sound");
		Assert.Equal((true, false, "sound_0003_Sound-On"), (MainMenu.soundOn, music.mute, sprite.spriteName));
		Do("sound", "android");
		Assert.True(GameObject.Find("OnSix").GetComponent<AudioSource>().mute);
		Assert.DoesNotContain("sound: Wheel", Do("spin"));
	}

	[Fact]
	public void QuitPanelFromTheMenuAndTheEscapeKey()
	{
		Start();
		var panel = Find<Escape>().QuitPanel;
		Do("quit", "wait 1");
		Assert.Equal(1, panel.value);
		Do("no", "wait 1");
		Assert.Equal(0, panel.value);
		Assert.Equal(1, Ads(Do("escape")));
		Assert.Equal(0, Time.timeScale);
		// With the time scale at 0, deltaTime is 0, but TweenAlpha counts unscaled time, so the
		// quit panel still fades in.
		Do("wait 1");
		Assert.Equal(1, panel.value);
		Do("no");
		Assert.Equal(1, Time.timeScale);
		Do("yes");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void PlayerVsAndroidShowsTheGame()
	{
		Start();
		Do("play", "android");
		Assert.Null(GameObject.Find("MainMenuUI"));
		Assert.Equal(1, Find<GamePlay>().TurnPanel.alpha);
	}

	[Fact]
	public void PlayersSpinMovesTheScoreAndPassesTheTurn()
	{
		Start(Three);
		Do("android", "spin", "wait 4.9");
		Assert.Equal("", Label("HowMuch"));
		Do("wait 4.3");
		Assert.Equal(3, Find<Score>().LaudoScore);
		Assert.Equal(("3", "03", 3), (Label("HowMuch"), FaceUnderPointer(), Find<PlayerMovement>().PlayerScore));
		Assert.Equal("Andriod Turn", Label("TurnLabel"));
		Assert.False(Find<GamePlay>().PlayerButton.isEnabled);
		// The button is disabled, so Tap calls no handler and the frame asks for no ad.
		Assert.DoesNotContain("ad:", Do("spin"));
	}

	[Fact]
	public void SixKeepsThePlayersTurn()
	{
		Start(Six);
		Do("android", "spin", "wait 9.2");
		Assert.Equal(6, Find<PlayerMovement>().PlayerScore);
		Assert.Equal("Yahoo!!! Its 6.Your Turn Again", Label("TurnLabel"));
		Assert.True(Find<GamePlay>().PlayerButton.isEnabled);
	}

	[Fact]
	public void EveryFifthSpinAsksForAnAd()
	{
		Start();
		Do("android");
		var button = Find<GamePlay>().PlayerButton;
		for (int spin = 1; spin <= 5; spin++)
		{
			Assert.Equal(spin == 5 ? 1 : 0, Ads(Do("spin")));
			while (!button.isEnabled) Do("wait 1");
		}
	}

	[Fact]
	public void AndroidSpinsFourSecondsAfterTheTurnPasses()
	{
		Start(Three);
		Do("android", "spin");
		while (Label("HowMuch") == "") Do("wait 0.017");
		// 3.9 seconds is 234 frames and 0.2 seconds is 12, which brackets the Android's spin
		// between 3.9 and 4.1 seconds after the result.
		Assert.DoesNotContain("sound: Wheel", Do("wait 3.9"));
		Assert.Contains("sound: Wheel", Do("wait 0.2"));
		Do("wait 9.6");
		Assert.Equal(2, Find<Score>().LaudoScore);
		Assert.Equal(2, Find<SystemMovement>().EnemyScore);
		Assert.Equal("Your Turn", Label("TurnLabel"));
		Assert.True(Find<GamePlay>().PlayerButton.isEnabled);
	}

	[Fact]
	public void AndroidsSixKeepsItsTurn()
	{
		Start(AndroidSix);
		Do("android", "spin", "wait 23");
		Assert.Equal(6, Find<SystemMovement>().EnemyScore);
		Assert.Equal("Its 6.Andriod's Turn Again", Label("TurnLabel"));
		Assert.False(Find<GamePlay>().PlayerButton.isEnabled);
	}

	[Fact]
	public void TokensWalkClimbLaddersAndSlideDownSnakes()
	{
		Start();
		Do("android");
		var player = Find<PlayerMovement>();
		var android = Find<SystemMovement>();
		// From beside cell 1 to cell 5 the player passes over the ladder's foot at 4, which does nothing.
		player.PlayerScore = 5;
		android.EnemyScore = 22;
		Do("wait 8");
		// The player's score sets where it walks; the Android's 22 comes back as 2, the snake in
		// the test's name.
		Assert.Equal((5, 2), (player.PlayerScore, android.EnemyScore));
		Assert.Equal((player.Childs[5].position, player.Childs[2].position), (player.transform.position, android.transform.position));
		player.PlayerScore = 4;
		android.EnemyScore = 4;
		Do("wait 8");
		Assert.Equal((25, 25), (player.PlayerScore, android.EnemyScore));
		Assert.Equal(player.Childs[25].position, android.transform.position);
		player.PlayerScore = 22;
		Do("wait 8");
		Assert.Equal(2, player.PlayerScore);
		Assert.Equal(player.Childs[2].position, player.transform.position);
	}

	[Fact]
	public void OnlyExactlyHundredWins()
	{
		Start(Three);
		Do("android");
		var player = Find<PlayerMovement>();
		player.PlayerScore = 99;
		Do("spin", "wait 9.2");
		// A 3 from 99 would pass 100, so the score stays at 99.
		Assert.Equal((3, 99), (Find<Score>().LaudoScore, player.PlayerScore));
		player.PlayerScore = 100;
		Assert.Equal(1, Ads(Do("wait 2")));
		Assert.Equal("_0003_YOU-WON", Find<GamePlay>().ResultSprite.spriteName);
		Assert.Equal(1, Find<GameResult>().GetComponent<TweenAlpha>().value);

		Start();
		Do("android");
		Find<SystemMovement>().EnemyScore = 100;
		Assert.Equal(1, Ads(Do("wait 2")));
		Assert.Equal("_0001_ANDROID-WON", Find<GamePlay>().ResultSprite.spriteName);
	}

	[Fact]
	public void ReplayStartsOver()
	{
		Start();
		Do("android");
		Find<PlayerMovement>().PlayerScore = 100;
		Do("wait 1");
		// Application.LoadLevel only marks the level; the scene is rebuilt at the end of this
		// frame, which is why GamePlay is gone on the next line.
		Assert.Equal(1, Ads(Do("replay")));
		Assert.Null(Find<GamePlay>());
		Assert.Equal(1, Find<MainMenu>().MainPanel.value);
		Do("android");
		Assert.Equal(0, Find<PlayerMovement>().PlayerScore);
		Assert.Equal(0, Find<GameResult>().GetComponent<TweenAlpha>().value);
		Assert.Equal("", Find<GamePlay>().ResultSprite.spriteName);
	}

	[Fact]
	public void OnlineChecksTheConnection()
	{
		Start();
		var menu = Find<MainMenu>();
		Do("online");
		Assert.True(menu.InternetPanel.value > 0);
		Assert.StartsWith("Connecting", menu.InternetLabel.text);
		Do("wait 0.5");
		Assert.Equal(0, menu.InternetPanel.value);
		Assert.True(menu.NoInternetPanel.value > 0);
		Do("wait 1.5");
		Assert.Equal(0, menu.NoInternetPanel.value);
		ThroughLocalProxy(() => Assert.Equal(1, Ads(Do("online", "wait 0.5"))));
		Assert.Equal("Connected", menu.InternetLabel.text);
	}

	[Fact]
	public void ConnectionCheckAtStartShowsAnAdOnlyWhenConnected()
	{
		// The first frame's output comes from Start, and 0.1 seconds adds six more frames for the
		// check to finish.
		var offline = Start() + Do("wait 0.1");
		Assert.Contains("No Internet", offline);
		Assert.Equal(0, Ads(offline));
		ThroughLocalProxy(() =>
		{
			var online = Start() + Do("wait 0.1");
			Assert.Contains("Internet Avaliable", online);
			Assert.Equal(1, Ads(online));
		});
	}

	[Fact]
	public void BoardCameraFitsTheBoardsCorners()
	{
		Start();
		var view = Find<UIViewport>();
		// 100 pixels a unit on the 1000 by 800 screen, so the corners fall on (100,600) and (500,200).
		Camera.main.transform.position = new Vector3(0, 0, 0);
		Camera.main.orthographicSize = 4;
		view.topLeft.position = new Vector3(-4, 2, 0);
		view.bottomRight.position = new Vector3(0, -2, 0);
		// One frame lets the viewport's Update run with the new positions.
		Do("wait 0.017");
		var rect = view.camera.rect;
		// These are the corners over the screen size: x 100/1000 = 0.1, y 200/800 = 0.25, width
		// 400/1000 = 0.4, height 400/800 = 0.5. Rounding absorbs float error.
		Assert.Equal((0.1, 0.25, 0.4, 0.5), (Math.Round(rect.x, 3), Math.Round(rect.y, 3), Math.Round(rect.width, 3), Math.Round(rect.height, 3)));
		Assert.Equal(0.5, view.camera.orthographicSize, 3);
	}
}
