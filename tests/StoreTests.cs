/*
 * Exercises the upgrade store, the best-score screen and the save file's round trip between games,
 * editing "Game Save.txt" under Play.Save by hand to set the state that is read back.
 */
using System.IO;
using Xunit;

public class StoreTests {

	[Fact]
	public void TheStoreSellsEachTierInTurnForItsPointsAndExitSaves() {
		using Play play = new Play();
		// A save written before the first store visit.
		play.Do("click Start Game", "move 0 -7 0", "click Quit Game");
		string save = play.Save + "Game Save.txt";
		// 1300 upgrade points go into the save before the store reads it.
		File.WriteAllText(save, File.ReadAllText(save).Replace("Upgrade_Points: 0", "Upgrade_Points: 1300"));
		play.Do("click Upgrades");
		Assert.Equal("WAR GAME: Store|1300|[Gun Holds 100 Rounds]|[Exit]|100|500|800", play.Screen);
		// 100 and 500 are paid, leaving 700, less than the 800 listed third; the repeated clicks
		// charge nothing.
		play.Do("click Gun Holds 100 Rounds", "click Gun Holds 150 Rounds", "click Gun Holds 200 Rounds", "click Gun Holds 100 Rounds", "click Gun Holds 150 Rounds");
		Assert.Equal("WAR GAME: Store|700|[Gun Holds 100 Rounds]|[Gun Holds 150 Rounds]|[Gun Holds 200 Rounds]|[Exit]|100|500|800", play.Screen);
		play.Do("click Exit", "click Start Game");
		// The bought 150 tier sets both the magazine and the reserve of the next game.
		Assert.Equal("Ammo: 150 / 150", play.Screen);
		Assert.Contains("Upgrade_Points: 700", File.ReadAllLines(save));
	}

	[Fact]
	public void BestScoreShowsTheSavedPointsOrNoneAndGoesBack() {
		using Play none = new Play();
		none.Do("click Heigh Score");
		// Without a save the score is blank.
		Assert.Equal("WAR GAME: 1|Best Score: |[Go Back]", none.Screen);
		none.Do("click Go Back");
		Assert.StartsWith("WAR GAME: 1|[Start Game]", none.Screen);

		using Play saved = new Play();
		File.WriteAllText(saved.Save + "Game Save.txt", "Kills: 3\nPoints: 12\n");
		saved.Do("click Heigh Score");
		Assert.Equal("WAR GAME: 1|Best Score:  12|[Go Back]", saved.Screen);
	}

	[Fact]
	public void TheSaveIsReadBackOnTheNextStartAndWrittenOnRequest() {
		using Play first = new Play();
		string save = first.Save + "Game Save.txt";
		File.WriteAllText(save, "Kills: 5\nPoints: 12\nUpgrade_Points: 7\nRounds: 150\nRoundLV: 2\n");
		using Play next = new Play(first.folder);
		next.Do("click Start Game");
		Assert.Equal("Ammo: 150 / 150", next.Screen);
		next.Do("move 0 -7 0");
		// Kills start again at 0 while the saved 12 points carry over, and the save is rewritten
		// with its other lines kept.
		Assert.Equal("War Game: 1|Kills: 0|Points: 12|[Quit Game]", next.Screen);
		Assert.Equal(new[] { "Kills: 0", "Points: 12", "Upgrade_Points: 7", "Rounds: 150", "RoundLV: 2" }, File.ReadAllLines(save));
	}
}
