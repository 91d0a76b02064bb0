/*
 * Drives Level1 through Play as typed host commands, then checks scene objects, tags, statics, the
 * screen and the save file. Each test starts a fresh Play, and Level clicks Start Game from the
 * menu. Waits become 0.02 s frames, so "wait 0.5" is 25 frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {

	/// <summary>
	/// The click runs two frames: the first ends by loading Level1, and the second gives the level
	/// its Start, Update and OnGUI.
	/// </summary>
	static Play Level() {
		Play play = new Play();
		play.Do("click Start Game");
		return play;
	}

	static float Distance(GameObject a, GameObject b) => (a.transform.position - b.transform.position).magnitude;

	[Fact]
	public void EnemiesSpawnAtTheFourPlacesUntilSixteenAndAgainInTheNextGame() {
		using Play play = Level();
		GameObject first = play.FirstEnemy();
		Assert.Contains(Engine.scene, g => g.name.StartsWith("Spawn Place") && Distance(g, first) < 0.01f);
		// "wait 40" is 2000 frames; the 500 frames after it must add or remove no enemy.
		play.Do("move 0 100 0", "wait 40");
		int count = play.Tagged("Enemy").Length;
		Assert.True(count >= 16 && count == Spawn.enemiesSpawned);
		play.Do("wait 10");
		Assert.Equal(count, play.Tagged("Enemy").Length);
		// A drop to y -100 ends the run; if the next game spawns no enemy, FirstEnemy's First()
		// throws after 500 frames.
		play.Do("move 0 -200 0", "click Quit Game", "click Start Game");
		play.FirstEnemy();
	}

	[Fact]
	public void EnemiesWalkStraightAtThePlayer() {
		using Play play = Level();
		GameObject enemy = play.FirstEnemy();
		float before = Distance(enemy, play.Player);
		// 25 frames take 4 units off the distance, 8 a second, checked to two decimal places.
		play.Do("wait 0.5");
		Assert.Equal(before - 4, Distance(enemy, play.Player), 2);
	}

	[Fact]
	public void Fire1FiresABulletAFrameAlongTheAimWhileTheMagazineHoldsRounds() {
		using Play play = Level();
		play.Do("move 0 100 0", "hold Fire1");
		Assert.Equal("Ammo: 49 / 50", play.Screen);
		GameObject bullet = Assert.Single(play.Tagged("Bullet"));
		// Bullets move 1 unit a frame (velocity 50 times 0.02 s); 60 frames empty the magazine,
		// less than the 2 s of the Destroy on the bullet prefab.
		play.Do("wait 1.2");
		Assert.Equal("Ammo: 0 / 50", play.Screen);
		Assert.Equal(50, play.Tagged("Bullet").Length);
		Assert.Equal((0, 100), (bullet.transform.position.z, bullet.transform.position.y));
		Assert.True(bullet.transform.position.x > 50);
		play.Do("release Fire1", "wait 2");
		Assert.Empty(play.Tagged("Bullet"));
	}

	[Fact]
	public void RReloadsAfterTwoSecondsOnlyWithAMagazineInReserve() {
		using Play play = Level();
		// Six firing frames leave 44; from the first R, 1 + 25 + 1 + 70 = 97 frames, 1.94 s, pass
		// before the check.
		play.Do("move 0 100 0", "hold Fire1", "wait 0.1", "release Fire1", "key R", "wait 0.5", "key R", "wait 1.4");
		Assert.Equal("Ammo: 44 / 50", play.Screen);
		// 35 more frames pass 2 s; the refill leaves 50 - 6 = 44 in reserve.
		play.Do("wait 0.7");
		Assert.Equal("Ammo: 50 / 44", play.Screen);
		play.Do("hold Fire1", "release Fire1", "key R", "wait 2.1");
		Assert.Equal("Ammo: 49 / 44", play.Screen);
	}

	[Fact]
	public void AHitKillsScoresSavesAndDropsAnAmmoBox() {
		using Play play = Level();
		GameObject enemy = play.FirstEnemy();
		// An eighth of a turn aims clear of the paths from the spawn places.
		play.Do("mouse 3");
		enemy.transform.position = play.Player.transform.right * 6;
		// Eleven firing frames cover the 6 units; a bullet and the enemy meet below 1.1 units,
		// radii 0.1 plus 1.
		play.Do("hold Fire1", "wait 0.2", "release Fire1", "wait 0.1");
		Assert.DoesNotContain(enemy, Engine.scene);
		Assert.True(Distance(Assert.Single(play.Tagged("Ammo")), enemy) < 0.2f);
		Assert.Equal((1, 2, 1), (Score.kills, Score.points, Upgrades.upgrades));
		Assert.Equal(new[] { "Kills: 1", "Points: 2", "Upgrade_Points: 1" }, File.ReadLines(play.Save + "Game Save.txt").Take(3));
	}

	[Fact]
	public void TouchingAnAmmoBoxAddsRoundsToTheReserveAndRemovesIt() {
		using Play play = Level();
		GameObject box = Engine.scene.Find(g => g.name == "Spawn").GetComponent<Spawn>().spawning.GetComponent<Enemy>().ammo;
		UnityEngine.Object.Instantiate(box, new Vector3(0, 0, 5), Quaternion.identity);
		// At z 5 the player's radius 1 and the box's 0.5 overlap; the reserve began at 50, so the
		// box added 5 to 99 rounds.
		play.Do("move 0 0 5");
		Assert.Empty(play.Tagged("Ammo"));
		Assert.InRange(play.Player.GetComponent<GunScript>().allAmmo, 55, 149);
	}

	[Fact]
	public void AnEnemysTouchOrAFallEndsTheRun() {
		using Play play = Level();
		// At 1.5 units the two radius-1 colliders overlap, so one frame ends the run.
		play.FirstEnemy().transform.position = new Vector3(1.5f, 0, 0);
		Assert.Contains("scene: LevelEnd", play.Do("wait 0.02"));
		Assert.Equal("War Game: 1|Kills: 0|Points: 0|[Quit Game]", play.Screen);
		Assert.True(File.Exists(play.Save + "Game Save.txt"));
		play.Do("click Quit Game", "click Start Game");
		Assert.Contains("scene: LevelEnd", play.Do("move 0 -7 0"));
		play.Do("click Quit Game");
		Assert.StartsWith("WAR GAME: 1|[Start Game]", play.Screen);
	}

	[Fact]
	public void EscapePausesUntilResumedAndTheGameAfterExitAndSaveStartsUnpaused() {
		using Play play = Level();
		GameObject enemy = play.FirstEnemy();
		Vector3 at = enemy.transform.position;
		play.Do("key Escape", "wait 1", "mouse 6");
		Assert.Equal("Pause Menu|[Resume Game]|[Exit & Save]|Ammo: 50 / 50", play.Screen);
		Assert.Equal((at, Quaternion.identity), (enemy.transform.position, play.Player.transform.rotation));
		play.Do("click Resume Game", "wait 0.1");
		Assert.NotEqual(at, enemy.transform.position);
		play.Do("key Escape", "click Exit & Save");
		Assert.True(File.Exists(play.Save + "Game Save.txt"));
		play.Do("click Start Game");
		// Engine.Load leaves the static Time.timeScale as it was, so this checks that the new game
		// runs unpaused.
		Assert.Equal(("Ammo: 50 / 50", 1f), (play.Screen, Time.timeScale));
	}

	[Fact]
	public void TheMouseTurnsThePlayerAndItsAim() {
		using Play play = Level();
		// 6 × 15 = 90 degrees, turned in the mouse frame; the bullet is fired in the next frame.
		play.Do("mouse 6", "hold Fire1");
		Vector3 velocity = Assert.Single(play.Tagged("Bullet")).GetComponent<Rigidbody>().velocity;
		// A quarter turn: the gun fires along -z.
		Assert.Equal((0, -50), (System.MathF.Round(velocity.x, 3), System.MathF.Round(velocity.z, 3)));
	}
}
