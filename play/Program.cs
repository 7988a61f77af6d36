// The host's part of the engine: it builds the game's scene, runs its frames and passes on the player's
// taps and keys, read as commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>Each tap calls the handler that NGUI would call for that button.</summary>
	static readonly Dictionary<string, Action> Taps = new Dictionary<string, Action>
	{
		["play"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.Play()),
		["setting"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.Setting()),
		["back"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.Back()),
		["sound"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.SoundOnOff()),
		["quit"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.Quit()),
		["android"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.PlayerVsAndriod()),
		["friend"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.Player1VsPlayer2()),
		["online"] = () => Tap<MainMenu>("MainMenuUI", menu => menu.PlayerVsOnlinePlayer()),
		["spin"] = () => Tap<GamePlay>("PlayerButton", game => game.PlayerButtonPress()),
		["yes"] = () => Tap<Escape>("QuitPanel", escape => escape.Yes()),
		["no"] = () => Tap<Escape>("QuitPanel", escape => escape.No()),
		["replay"] = () => Tap<GameResult>("ResultPanel", result => result.Reply()),
		["escape"] = () => Input.held.Add(KeyCode.Escape),
	};

	/// <summary>Plays from the commands on standard input; the first argument, if any, seeds Random.</summary>
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
		for (string line; !Engine.quitting && (line = Console.ReadLine()) != null;)
		{
			Console.WriteLine("> " + line);
			Command(line);
		}
	}

	/// <summary>Builds the scene and runs its first frame.</summary>
	public static void Start(int seed)
	{
		UnityEngine.Random.InitState(seed);
		Engine.BuildLevel = Scene.Build;
		Engine.LoadLevel(0);
		Engine.Frame();
		Show();
	}

	/// <summary>A tap lets one frame run, "wait S" S seconds of game time; then the screen is shown.</summary>
	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			for (int i = 0; i < Math.Round(seconds / Engine.Step) && !Engine.quitting; i++) Engine.Frame();
		}
		else if (Taps.TryGetValue(words[0], out var tap) && words.Length == 1)
		{
			tap();
			Engine.Frame();
			Input.held.Clear();
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
			return;
		}
		if (!Engine.quitting) Show();
	}

	/// <summary>A tap on a button whose object isn't active, or that is disabled, does nothing.</summary>
	static void Tap<T>(string button, Action<T> handler) where T : Object
	{
		var o = GameObject.Find(button);
		if (o != null && o.GetComponent<UIButton>()?.isEnabled != false) handler(Object.FindObjectOfType<T>());
	}

	static void Show()
	{
		var panels = Object.FindObjectsOfType<TweenAlpha>().Where(t => t.value > 0).Select(t => t.value < 1 ? $"{t.name} {t.value:0.00}" : t.name)
			.Concat(Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name));
		Console.WriteLine("panels: " + string.Join(", ", panels));
		Console.WriteLine("labels: " + string.Join(", ", Object.FindObjectsOfType<UILabel>().Select(l => $"{l.name} \"{l.text}\"")));
		Console.WriteLine("sprites: " + string.Join(", ", Object.FindObjectsOfType<UISprite>().Select(s => s.name + " " + s.spriteName)));
		var player = Object.FindObjectOfType<PlayerMovement>();
		if (player != null)
		{
			var android = Object.FindObjectOfType<SystemMovement>();
			Console.WriteLine($"scores: you {player.PlayerScore} {Where(player, player)}, android {android.EnemyScore} {Where(player, android)}");
		}
		Console.WriteLine("board camera: " + GameObject.Find("Board Camera").GetComponent<Camera>().rect);
	}

	/// <summary>The cell the token stands on; Childs[0] is the board itself.</summary>
	static string Where(PlayerMovement player, Component token)
	{
		int cell = Array.FindIndex(player.Childs, 1, c => Vector3.Distance(c.position, token.transform.position) < .01f);
		return cell > 0 ? "on cell " + cell : "off the cells";
	}
}
