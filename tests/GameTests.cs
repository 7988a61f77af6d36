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
	static readonly IWebProxy ClosedPort = new WebProxy("http://127.0.0.1:1");

	static GameTests()
	{
		HttpClient.DefaultProxy = ClosedPort;
	}

	/// <summary>Starts the game as the program does; what outlives a scene in the engine starts over too.</summary>
	static string Start(int seed = 1)
	{
		MainMenu.soundOn = true;
		Time.timeScale = 1;
		Engine.quitting = false;
		return Output(() => Program.Start(seed));
	}

	static string Do(params string[] commands)
	{
		return Output(() => Array.ForEach(commands, Program.Command));
	}

	static string Output(Action act)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { act(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	static int Ads(string output)
	{
		return output.Split("ad: interstitial").Length - 1;
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void AdmobAddsShowsTheInterstitialItLoaded()
	{
		Assert.Equal("ad: interstitial " + AdmobAdds.InterstitialUnitId + " shown" + Environment.NewLine, Output(AdmobAdds.Load_Interstitial));
	}
}
