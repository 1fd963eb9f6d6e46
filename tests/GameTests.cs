/*
 * Drives the game through Program as a player would and checks the scripts' effects on positions,
 * animation, saved values and the loaded scene. The constructor reopens a fresh 1080 by 1920 run
 * before each test. All tests share the engine's static state, so parallel runs are turned off.
 * The helpers read the live scene through SceneManager.objects and Program.Find, so they see the
 * current scene after any reload. Movement is measured by Step as the offset over ten frames of
 * 0.02 s each.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game's state is the engine's, shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Each swipe is 300 pixels along one axis. Up goes from lower to higher y.
	/// </summary>
	const string Left = "swipe 600 1000 300 1000", Right = "swipe 300 1000 600 1000", Down = "swipe 500 1000 500 600", Up = "swipe 500 600 500 1000";

	public GameTests() {
		Program.Open(1080, 1920);
	}

	static gamePlay Play => Program.Find<gamePlay>();
	static Animator Animator => Play.GetComponent<Animator>();
	static Vector3 Velocity => Play.GetComponent<Rigidbody>().velocity;
	static GameObject[] Stars => SceneManager.objects.Where(g => g.tag == "Candy").ToArray();
	/// <summary>
	/// Path tiles are the clones of the plain and the star cube. The castle clone is found
	/// separately by its tag.
	/// </summary>
	static GameObject[] Tiles => SceneManager.objects.Where(g => g.name == "cube(Clone)" || g.name == "starcube(Clone)").ToArray();

	static void Near(Vector3 v, float x, float y, float z) {
		Assert.Equal(x, v.x, 3);
		Assert.Equal(y, v.y, 3);
		Assert.Equal(z, v.z, 3);
	}

	// How far the player moves in ten frames.
	static Vector3 Step() {
		Vector3 before = Play.transform.position;
		Program.Run("frames 10");
		// Subtracts by adding before * -1, since the stub Vector3 has no minus operator.
		return Play.transform.position + before * -1;
	}

	static void OpenLevel(int level) {
		Program.Run("click levels");
		Program.Run("click L" + level);
	}

	[Fact]
	public void MenuLayoutPlacesBannerAndStartButton() {
		// On a 1000 by 2000 screen both sit at half the width, at 0.8 and 0.3 of the height.
		Program.Open(1000, 2000);
		Near(Play.banner.transform.position, 500, 1600, 0);
		Near(Play.startButton.transform.position, 500, 600, 0);
	}

	[Fact]
	public void LevelOpensFrozenUntilStartPlay() {
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.banner.activeSelf && Play.startButton.activeSelf);
		Assert.False(Play.restartButton.activeSelf);
		// While frozen, no physics step runs, so ten frames move nothing.
		Near(Step(), 0, 0, 0);
		Program.Run("click startPlay");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.banner.activeSelf || Play.startButton.activeSelf);
	}

	[Fact]
	public void EachPhysicsStepMovesRunSpeedTimesDeltaTime() {
		Program.Run("click startPlay");
		// Ten steps at runSpeed 5 and 0.02 s each: 10 * 5 * 0.02 = 1 unit along +z.
		Near(Step(), 0, 0, 10 * 5 * 0.02f);
	}

	[Fact]
	public void SwipesTurnThePlayer() {
		Program.Run("click startPlay");
		Program.Run(Left);
		// After Left the ten-frame move is 1 unit along -x. Right brings it back to +z.
		Near(Step(), -1, 0, 0);
		Program.Run(Right);
		Near(Step(), 0, 0, 1);
	}

	[Fact]
	public void SwipeDownStopsAndResumesTheRun() {
		Program.Run("click startPlay");
		Program.Run(Down);
		Assert.Equal("maya-run-end", Animator.state);
		Assert.True(Animator.GetBool("runEnd"));
		// While stopped, ten frames move nothing. The second Down resumes at 1 unit per ten
		// frames.
		Near(Step(), 0, 0, 0);
		Program.Run(Down);
		Assert.Equal("maya-run", Animator.state);
		Assert.False(Animator.GetBool("runEnd"));
		Near(Step(), 0, 0, 1);
	}

	[Fact]
	public void SwipeUpOnTheGroundJumpsInTheNextPhysicsStep() {
		Program.Run("click startPlay");
		Program.Run("land");
		Program.Run(Up);
		Assert.Equal("maya-jump", Animator.state);
		// The swipe only starts the jump animation. The velocity changes in the next frame's
		// physics step.
		Near(Velocity, 0, 0, 0);
		Program.Run("frames 1");
		Assert.Equal(0.1f * 2e-05f, Velocity.y, 9);
		Assert.False(Play.isGrounded);
	}

	[Fact]
	public void TouchingAStarCollectsItAndStarsSpin() {
		OpenLevel(40);
		Transform star = Stars[0].transform;
		Vector3 before = star.rotation * new Vector3(1, 0, 0);
		Program.Run("frames 10");
		Vector3 after = star.rotation * new Vector3(1, 0, 0);
		// The dot product of the x axis before and after, in the x-y plane, is the cosine of the
		// turn: 10 degrees over ten frames.
		Assert.Equal(Math.Cos(10 * Math.PI / 180), before.x * after.x + before.y * after.y, 4);
		int stars = Stars.Length;
		Program.Run("touch Candy");
		Assert.Equal(1, Play.candy);
		Assert.Equal(stars - 1, Stars.Length);
	}

	[Fact]
	public void ScoreIsDrawnOnlyWhileTheGameRuns() {
		Program.Run("frames 1");
		// Before startPlay no label is drawn, so the reset in Frame leaves it null.
		Assert.Null(GUI.label);
		Program.Run("click startPlay");
		Assert.Equal("Puan: 0", GUI.label);
	}

	[Fact]
	public void TheSeaLoadsTheLevelSelect() {
		// The sea loads scene 1 even before startPlay, at the end of the touch frame.
		Program.Run("touch Sea");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Program.Find<levelDesing>());
	}

	[Fact]
	public void TheCastleStopsAndTurnsThePlayer() {
		Program.Run("click startPlay");
		Program.Run("touch Castle");
		Assert.Equal(0, Play.runSpeed);
		Assert.Equal("maya-idle", Animator.state);
		Assert.True(Play.restartButton.activeSelf);
		// Forward now points along -z, a half turn from the start.
		Near(Play.transform.rotation * new Vector3(0, 0, 1), 0, 0, -1);
		// Two Downs would normally stop and then resume the run. After the castle, neither changes
		// speed or animation.
		Program.Run(Down);
		Program.Run(Down);
		Assert.Equal(0, Play.runSpeed);
		Assert.Equal("maya-idle", Animator.state);
	}

	[Theory]
	[InlineData("restart")]
	[InlineData("restartGame")]
	public void RestartReloadsTheCurrentScene(string button) {
		OpenLevel(5);
		Program.Run("click startPlay");
		Program.Run("touch Castle");
		Program.Run("click " + button);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.restartButton.activeSelf);
		// Each level has 10 tiles per level number plus one, so level 5 has 51, as it did before
		// the restart.
		Assert.Equal(51, Tiles.Length);
	}

	[Fact]
	public void ZigzagBuildsTheLevel() {
		OpenLevel(10);
		// Level 10 gives 10 * 10 + 1 = 101 tiles.
		Assert.Equal(101, Tiles.Length);
		Assert.Single(SceneManager.objects, g => g.tag == "Castle");
		Color color = Program.Find<zigzag>().cube.GetComponent<Renderer>().sharedMaterial.color;
		Assert.Equal(1, color.r, 3);
		Assert.Equal(0.789, color.g, 3);
		Assert.Equal(0, color.b, 3);
		Near(Program.Find<zigzag>().UiRoot.transform.localScale, 0.75f, 1920 / 2960f, 1);
	}

	[Fact]
	public void NextGameOpensTheNextLevelAndRaisesMaxLevel() {
		// From a fresh run, nextGame moves to level 2 and raises maxLevel with it.
		Program.Run("click nextGame");
		Assert.Equal(2, PlayerPrefs.GetInt("thisLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("maxLevel"));
		Assert.Equal(21, Tiles.Length);
	}

	[Fact]
	public void LevelSelectOpensReachedLevelsAndStartsTheChosenOne() {
		Program.Run("click nextGame");
		Program.Run("click nextGame");
		Program.Run("click levels");
		levelDesing select = Program.Find<levelDesing>();
		Near(select.levelList.transform.localScale, 0.75f, 0.75f, 1);
		// Two nextGame clicks reach maxLevel 3, so the overlays for levels 2 and 3 are hidden and
		// the rest stay shown.
		Assert.Equal(2, select.lockedList.TakeWhile(l => !l.activeSelf).Count());
		Assert.All(select.lockedList.Skip(2), l => Assert.True(l.activeSelf));
		Program.Run("click L2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("thisLevel"));
		Assert.Equal(21, Tiles.Length);
	}

	[Fact]
	public void LevelsAndMenuButtonsChangeScene() {
		Program.Run("click levels");
		Assert.Equal(1, Application.loadedLevel);
		Program.Run("click L1");
		Program.Run("click startPlay");
		Program.Run("click menuGame");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.banner.activeSelf && Play.startButton.activeSelf);
	}

	// The rules the jobs rest on.

	[Fact]
	public void ShortOrDiagonalSwipesDoNothing() {
		Program.Run("click startPlay");
		Program.Run("land");
		// Four swipes of only 100 pixels and one diagonal of 300 by 300. None may turn, stop or
		// jump the player.
		foreach (string swipe in new[] { "swipe 600 1000 500 1000", "swipe 500 1000 600 1000", "swipe 500 1000 500 900", "swipe 500 900 500 1000", "swipe 600 1000 300 700" }) {
			Program.Run(swipe);
		}
		Program.Run("frames 1");
		Assert.Equal("maya-run", Animator.state);
		Near(Velocity, 0, 0, 0);
		Near(Step(), 0, 0, 1);
	}

	[Fact]
	public void NoTurnPastNinetyDegrees() {
		Program.Run("click startPlay");
		Program.Run(Left);
		Program.Run(Left);
		// A second Left still heads along -x.
		Near(Step(), -1, 0, 0);
		Program.Run(Right);
		Program.Run(Right);
		Program.Run(Right);
		// Three Rights from -x end at +x and turn no further.
		Near(Step(), 1, 0, 0);
	}

	[Fact]
	public void NoJumpOffTheGroundNorASecondInMidAir() {
		Program.Run("click startPlay");
		Program.Run(Up);
		// Without land the player is not grounded, so Up does nothing.
		Assert.Equal("maya-run", Animator.state);
		Program.Run("land");
		Program.Run(Up);
		Program.Run("frames 1");
		float once = Velocity.y;
		Program.Run(Up);
		Program.Run("frames 1");
		// A second Up in mid-air leaves the vertical velocity exactly as the first jump set it.
		Assert.Equal(once, Velocity.y);
	}

	[Fact]
	public void PathStepsOneCubeSizeAlongOneAxis() {
		OpenLevel(10);
		// Ten paths, so the last step goes each way in all but a rare run.
		for (int path = 0; path < 10; path++) {
			// The path as walked: the origin, each tile in creation order, then the castle. Every
			// step must be 1 along x or z.
			Vector3[] points = Tiles.Append(SceneManager.objects.Single(g => g.tag == "Castle")).Select(g => g.transform.position).Prepend(new Vector3(0, 0, 0)).ToArray();
			(float, float, float)[] steps = points.Skip(1).Select((p, i) => (p.x - points[i].x, p.y - points[i].y, p.z - points[i].z)).ToArray();
			Assert.All(steps, step => Assert.Contains(step, new[] { (1f, 0f, 0f), (0f, 0f, 1f) }));
			// The castle lies one more step in the direction of the last tile step.
			Assert.Equal(steps[^2], steps[^1]);
			Program.Run("click restartGame");
		}
	}

	[Fact]
	public void FreshGameOpensAtMaxLevelAndAChosenOneAtThisLevel() {
		PlayerPrefs.SetInt("maxLevel", 4);
		PlayerPrefs.SetInt("thisLevel", 0);
		// A thisLevel of 0 opens maxLevel 4, with 41 tiles. A nonzero thisLevel such as 2 opens
		// that level instead.
		Program.Run("click restartGame");
		Assert.Equal(4, PlayerPrefs.GetInt("thisLevel"));
		Assert.Equal(41, Tiles.Length);
		PlayerPrefs.SetInt("thisLevel", 2);
		Program.Run("click restartGame");
		Assert.Equal(21, Tiles.Length);
	}

	[Fact]
	public void LevelSelectStopsAtTheEndOfItsOverlays() {
		PlayerPrefs.SetInt("maxLevel", 77);
		Program.Run("click levels");
		// A maxLevel beyond the last overlay hides every overlay without failing.
		Assert.All(Program.Find<levelDesing>().lockedList, l => Assert.False(l.activeSelf));
	}
}
