/*
 * Checks the setup file written on a first start, and where each menu button leads, each on a
 * fresh Play.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// The menu as Play.Screen joins it: one entry a line, buttons bracketed, "|" between.
	/// </summary>
	const string Menu = "WAR GAME: 1|[Start Game]|[Upgrades]|[Heigh Score]|[Online Help]|[Exit]";

	[Fact]
	public void FirstStartWritesTheSetupThenLaterStartsGoStraightToTheMenu() {
		using Play first = new Play();
		Assert.Equal(new[] { "Setup: 50", "look: 1" }, File.ReadAllLines(first.Save + "SetUpGame.txt"));
		Assert.Equal(Menu, first.Screen);

		File.WriteAllText(first.Save + "SetUpGame.txt", "Setup: 70\n");
		using Play again = new Play(first.folder);
		Assert.Equal(Menu, again.Screen);
		Assert.Equal("Setup: 70\n", File.ReadAllText(again.Save + "SetUpGame.txt"));
	}

	[Fact]
	public void MenuButtonsOpenTheirScreens() {
		using Play play = new Play();
		// The stub's OpenURL only prints the address.
		Assert.Contains("open URL: https://help.example/war-game-1", play.Do("click Online Help"));
		Assert.Equal(Menu, play.Screen);
		Assert.Contains("scene: Update", play.Do("click Upgrades"));
		Assert.StartsWith("WAR GAME: Store|", play.Screen);
		play.Do("click Exit");
		Assert.Equal(Menu, play.Screen);
		Assert.Contains("scene: MenuScore", play.Do("click Heigh Score"));

		using Play start = new Play();
		Assert.Contains("scene: Level1", start.Do("click Start Game"));
		Assert.Equal("Ammo: 50 / 50", start.Screen);

		using Play exit = new Play();
		exit.Do("click Exit");
		// Exit raises Engine.quit, which ends Main's loop.
		Assert.True(Engine.quit);
	}
}
