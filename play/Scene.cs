// The game's one scene (level 0), laid out as its scene file would be: the objects, names and tags the
// scripts look up, and the fields they expect. Art is a blank placeholder: sprite names and texts only.
using System;
using UnityEngine;

/// <summary>
/// Scene.Build lays out level 0 as plain objects: two cameras, the escape and internet objects, the
/// menu with its panels, and the game UI with the wheel, pointer, board, stair and snake markers
/// and two tokens, wiring each script's fields to what it made; the Add helpers create each object
/// under its parent at a world position, and Collider tags it and sizes its trigger sphere.
/// </summary>
public static class Scene
{
	public static void Build(int level)
	{
		// Tagged MainCamera so Camera.main finds it.
		var main = Add<Camera>("Main Camera", null, 7.5f, 4.5f);
		main.orthographicSize = 7;
		main.gameObject.tag = "MainCamera";
		// The corners sit half a unit outside cells 0 to 9 on each axis, so the viewport frames
		// the whole board.
		var view = Add<Camera>("Board Camera").gameObject.AddComponent<UIViewport>();
		view.topLeft = Add("Board Top Left", null, -.5f, 9.5f).transform;
		view.bottomRight = Add("Board Bottom Right", null, 9.5f, -.5f).transform;

		var escape = Add<Escape>("Escape");
		escape.QuitPanel = Add<TweenAlpha>("QuitPanel", escape.transform);
		Add<InternetCheck>("InternetCheck");

		var menu = Add<MainMenu>("MainMenuUI");
		var m = menu.transform;
		menu.MainMenuUI = menu.gameObject;
		// From 1 to 0 with the tween's factor starting at 0 gives value 1, so the main panel
		// starts shown; the other panels keep from 0 and to 1, so they start at value 0, hidden.
		menu.MainPanel = Add<TweenAlpha>("MainPanel", m);
		menu.MainPanel.from = 1;
		menu.MainPanel.to = 0;
		menu.SettingPanel = Add<TweenAlpha>("SettingPanel", m);
		menu.ModesPanel = Add<TweenAlpha>("ModesPanel", m);
		menu.InternetPanel = Add<TweenAlpha>("InternetPanel", m);
		menu.NoInternetPanel = Add<TweenAlpha>("NoInternetPanel", m);
		menu.InternetLabel = Add<UILabel>("InternetLabel", menu.InternetPanel.transform);
		menu.SoundSprite = Add<UISprite>("SoundSprite", menu.SettingPanel.transform);
		menu.SoundSprite.spriteName = "sound_0003_Sound-On";
		Add<AudioSource>("MenuMusic", m);

		var game = Add<GamePlay>("GamePlayUI");
		var g = game.transform;
		menu.GamePlayUI = game.gameObject;
		game.PlayerButton = Button("PlayerButton", g);
		game.SystemButton = Button("SystemButton", g);
		game.TurnPanel = Add<UIPanel>("TurnPanel", g);
		game.TurnLabel = Add<UILabel>("TurnLabel", game.TurnPanel.transform);
		game.Wheel = Add<UISprite>("Wheel", g, 13, 4.5f);
		game.Wheel.spriteName = "wheel";
		game.Wheel.gameObject.AddComponent<AudioSource>();
		// Six faces round the wheel, 60 degrees apart; each touches the pointer over about 50 degrees.
		for (int face = 1; face <= 6; face++)
		{
			// Face 1 lands at 90 degrees, (13, 6), right on the pointer; face 2 is at 150 degrees.
			double angle = (30 + 60 * face) * Math.PI / 180;
			Collider(Add("Face " + face, game.Wheel.transform, 13 + 1.5f * (float)Math.Cos(angle), 4.5f + 1.5f * (float)Math.Sin(angle)), .32f, "0" + face);
		}
		Collider(Add<Score>("Pointer", g, 13, 6).gameObject, .32f);
		var result = Add<TweenAlpha>("ResultPanel", g);
		result.gameObject.AddComponent<GameResult>();
		game.ResultSprite = Add<UISprite>("ResultSprite", result.transform);
		Add<UILabel>("HowMuch", g);
		foreach (var sound in new[] { "OnSix", "GoUpStairSound", "BackgroundGameplay" }) Add<AudioSource>(sound, g);

		var board = Add("Board", g).transform;
		for (int n = 1; n <= 100; n++) Add("Cell " + n, board, Cell(n).x, Cell(n).y);
		// Both radii are .2, so a token triggers a marker only within .4, never from a
		// neighbouring cell one unit away.
		foreach (int n in new[] { 4, 9, 40, 48, 55 }) Collider(Add(n.ToString(), g, Cell(n).x, Cell(n).y), .2f, "Stair");
		foreach (int n in new[] { 22, 46, 52, 78, 87, 97 }) Collider(Add(n.ToString(), g, Cell(n).x, Cell(n).y), .2f, "Snake");
		// At x -1 the token is off the board, since cell 1 is at (0, 0).
		var player = Add<PlayerMovement>("Player", g, -1, 0);
		player.parent = board;
		Token(player);
		Token(Add<SystemMovement>("Android", g, -1, .5f));
		// Inactive, so GameObject.Find misses PlayerButton and "spin" does nothing until the menu
		// turns the game on.
		game.gameObject.SetActive(false);
	}

	/// <summary>Cell n of the 10 by 10 board, one unit apart, each row turning back on the one below.</summary>
	static Vector3 Cell(int n)
	{
		int row = (n - 1) / 10, column = (n - 1) % 10;
		// Cell 11: row 1, column 0, so x is 9 - 0 = 9 and y is 1.
		return new Vector3(row % 2 == 0 ? column : 9 - column, row, 0);
	}

	static GameObject Add(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var o = new GameObject(name);
		// The parent goes first because the position setter turns the world position into a local
		// one relative to the parent.
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		return Add(name, parent, x, y).AddComponent<T>();
	}

	static void Collider(GameObject o, float radius, string tag = "Untagged")
	{
		o.tag = tag;
		o.AddComponent<Collider>().radius = radius;
	}

	static UIButton Button(string name, Transform parent)
	{
		var button = Add<UIButton>(name, parent);
		button.gameObject.AddComponent<UISprite>();
		return button;
	}

	/// <summary>The Animator starts disabled, so the token's script owns its position.</summary>
	static void Token(Component token)
	{
		token.gameObject.AddComponent<Animator>().enabled = false;
		Collider(token.gameObject, .2f);
	}
}
