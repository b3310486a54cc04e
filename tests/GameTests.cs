/*
 * xUnit tests that drive the loaded scene in 0.02-second frames through the SceneTest helpers and
 * check UI text, which objects exist, component state and the lines the game writes to the
 * console. Each test gets a new instance, whose constructor points the console at output and loads
 * the scene, so counts of sound or URL lines cover only that test. Waiting for a sheep means
 * ticking until a new "sound Sheep" or "sound Wolf" line appears, and catching one means moving it
 * onto the palm.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Planar length that ignores z; (3, 4, z) gives 5.
	/// </summary>
	static float Distance (Vector3 v) { return MathF.Sqrt(v.x * v.x + v.y * v.y); }

	[Fact]
	public void StartButtonBeginsLevelOne () {
		// Ticks once before tapping Start, as StartGame does.
		Engine.Tick(0.02f);
		Click("/Menu/Start/Button");

		Assert.Null(GameObject.Find("/Menu/Start"));
		Assert.NotNull(GameObject.Find("/Game"));
		Assert.Equal("Level 1", Get<Text>("/Menu/Level/Text").text);
		Assert.Equal("0/3", Get<Text>("/Menu/Level/Points/Text").text);
		Assert.Contains("sound Click", output.ToString());

		// Wait rounds 2.1 / 0.02 to 105 frames, after which the level popup is gone and play is
		// running.
		Wait(2.1f);
		Assert.Null(GameObject.Find("/Menu/Level"));
		Assert.Equal("0/3", Score);
		Assert.Equal(GameBehaviour.GameState.RUNNING, Get<GameBehaviour>("/Game").State);
	}

	[Fact]
	public void GooglePlayButtonsOpenTheStorePage () {
		Engine.Tick(0.02f);
		Click("/Menu/Start/GooglePlay");
		Click("/Menu/Start/Button");
		LoseGame();
		Click("/Menu/GameOver/GooglePlay");

		Assert.Equal(2, Count("open URL https://play.google.com/store/apps/details"));
	}

	[Fact]
	public void SheepComeAtTheLevelsIntervalAndSpeedAndBleat () {
		Engine.Tick(0.02f);
		Click("/Menu/Start/Button");
		// At level 1 the first sheep comes between 0.4 and 0.6 seconds, spawns 11.8 to 12 units
		// out and moves at 1.3; the second comes between 3.0 and 3.2 seconds.
		Wait(0.4f);
		Assert.Empty(Sheep());
		Wait(0.2f);
		SheepBehaviour sheep = Sheep().Single();
		Assert.InRange(Distance(sheep.transform.position), 11.8f, 12f);
		Assert.Equal(1.3f, Distance(sheep.GetComponent<Rigidbody2D>().velocity), 3);

		Wait(2.6f);
		Assert.Single(Sheep());
		Wait(0.2f);
		Assert.Equal(2, Sheep().Count);
		// Every logged pitch is parsed with the invariant culture, so a decimal point reads the
		// same in any locale.
		Assert.All(Regex.Matches(output.ToString(), "sound Sheep pitch (.*)"), m => Assert.InRange(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), 0.8f, 1.2f));
		Assert.Equal(0, Count("sound Wolf"));
	}

	[Fact]
	public void WolvesComeUpToTheLevelsCountAndHowl () {
		StartGame(3);
		Assert.Equal("DisguisedWolfWalking", NextSheep(wolf: true).GetComponent<Animator>().state);

		Wait(60);
		// The trailing space keeps the match to that exact sound name; at level 3 one wolf comes
		// in 60 seconds against more than 20 sheep.
		Assert.Equal(1, Count("sound Wolf "));
		Assert.True(Count("sound Sheep ") > 20);
	}

	[Fact]
	public void HandTurnsToThePointerAndCatchesOnRelease () {
		StartGame();
		SheepBehaviour sheep = NextSheep();
		Input.mousePosition = sheep.transform.position;
		Input.fire1 = true;
		Wait(1.5f);
		Vector3 palm = GameObject.Find("/Game/Hand/Palm").transform.position;
		// The palm should sit on the pointer's direction at radius 4, so a sheep at (12, 0) gives
		// (4, 0), within 0.05.
		Vector3 expected = sheep.transform.position * (4 / Distance(sheep.transform.position));
		Assert.True(Distance(palm - expected) < 0.05f);

		sheep.transform.position = palm;
		Wait(0.1f);
		// A Unity object reads as false once destroyed, so this shows the sheep is held until the
		// button is released.
		Assert.True(sheep);
		Input.fire1 = false;
		Wait(0.04f);
		Assert.False(sheep);
		Wait(0.4f);
		// The point lands between 0.44 and 0.54 seconds after release.
		Assert.Equal("0/3", Score);
		Wait(0.1f);
		Assert.Equal("1/3", Score);
		Assert.Contains("sound Shearing", output.ToString());
	}

	[Fact]
	public void DropLeavesAShornSheepInThePenAndWoolFlies () {
		StartGame();
		SheepBehaviour sheep = NextSheep();
		sheep.transform.position = GameObject.Find("/Game/Hand/Palm").transform.position;
		Engine.Tick(0.02f);
		ParticleSystem wool = Get<ParticleSystem>("/Game/Fence/WoolParticles");
		Transform pen = GameObject.Find("/Game/SheepSpawner/Shaved").transform;

		// Wool emission stays 0 through 1.4 seconds, runs at 20 by 1.6, the shorn sheep shows at x
		// = -2 by 2.1, and emission is back to 0 by 2.6.
		Wait(1.4f);
		Assert.Equal(0, wool.emissionRate);
		Wait(0.2f);
		Assert.Equal(20, wool.emissionRate);
		Assert.Empty(pen);
		Wait(0.5f);
		Assert.Equal(-2, pen.Cast<Transform>().Single().position.x);
		Wait(0.5f);
		Assert.Equal(0, wool.emissionRate);
	}

	[Fact]
	public void SecondDropBeforeTheFirstShornSheepKeepsBoth () {
		StartGame();
		SheepBehaviour first = NextSheep();
		SheepBehaviour second = NextSheep();
		Transform pen = GameObject.Find("/Game/SheepSpawner/Shaved").transform;
		Catch(first);
		Catch(second);
		Assert.Single(pen);
		Wait(1.5f);
		Assert.Equal(2, pen.Cast<Transform>().Count());
		Assert.Equal("2/3", Score);
	}

	[Fact]
	public void CaughtWolfScoresNothingAndEatsTheShornSheep () {
		StartGame(5);
		SheepSpawnerBehaviour spawner = Get<SheepSpawnerBehaviour>("/Game/SheepSpawner");
		Catch(NextSheep(wolf: true));
		Wait(1.5f);
		Assert.Equal("0/8", Score);
		// WolfLimit goes up with each caught wolf, 1 then 2; only the second catch, with a shorn
		// sheep in the pen, resets the score, plays Censored and empties the pen.
		Assert.Equal(1, spawner.WolfLimit);
		Assert.Equal(0, Count("sound Censored"));

		Catch(NextSheep());
		Wait(1.5f);
		Assert.Equal("1/8", Score);
		Catch(NextSheep(wolf: true));
		Assert.Equal("0/8", Score);
		Assert.Equal(2, spawner.WolfLimit);
		Assert.Equal(1, Count("sound Censored"));
		Assert.NotNull(GameObject.Find("/Menu/Censored"));
		Wait(0.1f);
		Assert.Empty(GameObject.Find("/Game/SheepSpawner/Shaved").transform);
		Wait(3);
		Assert.Null(GameObject.Find("/Menu/Censored"));
	}

	[Fact]
	public void FenceShocksAndSheepButNotWolvesCostLives () {
		StartGame(3);
		GameBehaviour game = Get<GameBehaviour>("/Game");
		// ShockNextSheep sets the sheep at x = 3.4 for 0.1 seconds; lives drop from 3 to 2, and
		// the sheep holds still for about 0.6 seconds before moving to lower x.
		SheepBehaviour sheep = ShockNextSheep();
		Vector3 shockedAt = sheep.transform.position;
		Assert.Equal("SheepElectrocuted", sheep.GetComponent<Animator>().state);
		Assert.Equal(1, Count("sound SheepElectrocuted"));
		Assert.Equal(2, game.Lives);
		Assert.Equal("Lost", Get<Animator>("/Menu/Game/Lives/Life3").state);
		Wait(0.6f);
		Assert.Equal(shockedAt.x, sheep.transform.position.x);
		Wait(0.2f);
		Assert.True(sheep.transform.position.x < shockedAt.x);

		Assert.Equal("SheepDisguisedWolfElectrocuted", ShockNextSheep(wolf: true).GetComponent<Animator>().state);
		Assert.Equal(1, Count("sound SheepDisguisedWolfElectrocuted"));
		Assert.Equal(2, game.Lives);

		// The second sheep shock leaves one life and no game over; the third ends the game.
		ShockNextSheep();
		Assert.Null(GameObject.Find("/Menu/GameOver"));
		ShockNextSheep();
		Assert.NotNull(GameObject.Find("/Menu/GameOver"));
	}

	[Fact]
	public void PlayAgainStartsLevelOneAfresh () {
		StartGame(2);
		LoseGame();
		GameObject hand = GameObject.Find("/Game/Hand");
		Click("/Menu/GameOver/PlayAgainButton");
		Engine.Tick(0.02f);

		Assert.Equal(1, Get<LevelBehaviour>("/Game/Level").Current);
		Assert.Equal(3, Get<GameBehaviour>("/Game").Lives);
		Assert.Equal("Live", Get<Animator>("/Menu/Game/Lives/Life1").state);
		Assert.Equal("0/3", Score);
		Assert.Empty(Sheep());
		// The old hand is destroyed, yet a palm exists again at the same path.
		Assert.False(hand);
		Assert.NotNull(GameObject.Find("/Game/Hand/Palm"));
		Assert.Null(GameObject.Find("/Menu/GameOver"));
	}

	[Fact]
	public void FinishingALevelStartsTheNextAndLevelTenEndsTheGame () {
		StartGame();
		// Three catches meet the level 1 goal of 3; level 2 needs 4, spawns every 2.5 seconds at
		// speed 1.5, and field sheep are gone a tick later.
		for (int i = 0; i < 3; i++) Catch(NextSheep());
		Assert.Equal("Level 2", Get<Text>("/Menu/Level/Text").text);
		Assert.Equal("0/4", Get<Text>("/Menu/Level/Points/Text").text);
		Assert.Equal(2.5f, Get<SheepSpawnerBehaviour>("/Game/SheepSpawner").SpawnInterval);
		Engine.Tick(0.02f);
		Assert.Empty(Sheep());
		Engine.Tick(0.02f);
		Assert.Equal(1.5f, Distance(NextSheep().GetComponent<Rigidbody2D>().velocity), 3);

		// With 24 shorn at level 10, one more catch shows GameFinished and sets timeScale to 0.
		Get<LevelBehaviour>("/Game/Level").Current = 10;
		Get<GameBehaviour>("/Game").ShavedSheep = 24;
		Catch(NextSheep());
		Assert.NotNull(GameObject.Find("/Menu/GameFinished"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelsOutsideOneToTenGiveMinusOne () {
		LevelBehaviour level = Get<LevelBehaviour>("/Game/Level");
		// Four getters at two out-of-range levels each log "not implemented yet", giving 8 lines.
		foreach (int current in new[] { 0, 11 }) {
			level.Current = current;
			Assert.Equal(-1, level.GetShavedSheepGoal());
			Assert.Equal(-1, level.GetWolvesCount());
			Assert.Equal(-1, level.GetSheepSpawnInterval());
			Assert.Equal(-1, level.GetSheepSpeed());
		}
		Assert.Equal(8, Count("not implemented yet"));
	}

	[Fact]
	public void SheepLeavingTheFieldIsDestroyed () {
		StartGame();
		SheepBehaviour sheep = NextSheep();
		// x = 13.6 lies past the 12-unit spawn distance; one tick destroys the sheep.
		sheep.transform.position = new Vector3(13.6f, 0, 0);
		Engine.Tick(0.02f);
		Assert.False(sheep);
	}
}
