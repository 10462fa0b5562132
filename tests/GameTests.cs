/*
 * Drives the game through Program.Run as typed commands would, reads its printed lines back from
 * the StringWriter put into Program.Out, and inspects objects through Player.objects. The
 * constructor resets GameManager and AdsHandler, which are static and outlive a boot, then calls
 * Program.Start for a fresh world at level 0; for the same reason, tests may not run in parallel.
 * Reach moves forward with the game's own buttons. The last two tests boot one-object worlds to
 * check ButtonRotation and Drag on their own.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the levels through the example's own level building and commands; each test starts a
/// new game at the menu.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance per test, so Printed sees only this test's lines.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		GameManager.Instance.IsAdReady = false;
		// With these defaults, Reach(6) ends on apple in glass-7 without any choice being sent, as
		// the sipping test expects.
		GameManager.Instance.itemSelect = 9;
		GameManager.Instance.GlassSelect = 7;
		// A 60 s timer is why the first interstitial request comes after 61 s of waiting and not
		// before.
		GameManager.Instance.AdTimer = 60f;
		AdsHandler.Instance.interstitialLoaded = false;
		Program.Out = output;
		Program.Start ();
	}

	static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Run (line);
	}

	/// <summary>Goes forward through the game's own Play and Next buttons.</summary>
	static void Reach (int level) {
		// Each step taps Play on the menu or Next elsewhere, then waits 1.1 s, long enough for
		// level 1's Next, which loads after about a second. The cap of seven ends the loop if a
		// tap does not move on, and the Assert then shows the level reached.
		for (int step = 0; step < 7 && Application.loadedLevel < level; step++)
			Play (Application.loadedLevel == 0 ? "tap Play" : "tap Next", "wait 1.1");
		Assert.Equal (level, Application.loadedLevel);
	}

	static GameObject Find (string name) {
		return Player.objects.Find (o => o.name == name);
	}

	static void At (string name, float x, float y) {
		Vector3 position = Find (name).transform.position;
		Assert.Equal (x, position.x, 3);
		Assert.Equal (y, position.y, 3);
	}

	static string Sprite (string name) {
		return Find (name).GetComponent<tk2dSprite> ().spriteName;
	}

	int Printed (string line) {
		return output.ToString ().Split (Environment.NewLine).Count (l => l == line);
	}

	[Fact]
	public void MenuAnimatesPlaysMusicOpensPagesAndStarts () {
		Play ("wait 4.5");
		At ("Glass", -0.05028302f, -1.36903f);
		At ("Play", 0f, 0f);
		Assert.Single (Find ("Play").GetComponents<iTween> ());
		Assert.Equal (1, Find ("Smoke").renderer.sortingOrder);
		Assert.True (Find ("BgSound").audio.isPlaying);
		// Held before tap Play: loading level 1 removes this menu object from Player.objects, so
		// Find afterwards would give level 1's Click.
		AudioSource click = Find ("Click").audio;
		Play ("send Policy", "send Morebtn", "tap Play");
		Assert.Equal (1, Printed ("url opened: http://www.game-studio.example/privacy-policy/"));
		Assert.Equal (1, Printed ("url opened: https://play.google.com/store/search?q=sampledeveloper&c=apps&hl=en"));
		Assert.Equal (1, click.plays);
		Assert.Equal (1, Printed ("level 1 loaded: Scene2"));
	}

	[Fact]
	public void MenuAgainKeepsTheMusicPlaying () {
		Play ("tap Play", "key escape");
		Assert.Equal (0, Application.loadedLevel);
		// GameObject.Find gives the oldest active BgSound; one play means the music was not
		// restarted on return.
		Play ("wait 0.1");
		AudioSource music = GameObject.Find ("BgSound").audio;
		Assert.Equal (1, music.plays);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void MachineOpensOnceThenTheBottleFillsAndNextComes () {
		Reach (1);
		Play ("wait 1");
		At ("Hand", -1.6f, 2.4f);
		Assert.Equal (3, Find ("WaterPart").renderer.sortingOrder);
		Assert.Equal (3, Find ("StarPart").renderer.sortingOrder);
		// The second tap, after the machine has opened, must not open it again or play Click a
		// second time.
		Play ("tap MachineCap", "wait 3.5", "tap MachineCap");
		At ("MachineCap", 10f, 2.32f);
		At ("Bottle", 2.217616f, 1.688861f);
		At ("Hand", 1.208114f, 3.344171f);
		Assert.Equal (1, Find ("Click").audio.plays);
		Play ("tap Cap", "wait 2.2");
		Assert.False (Find ("Cap").activeSelf);
		At ("Bottle", 2.366853f, 3.100876f);
		Assert.Equal (103f, Find ("Bottle").transform.eulerAngles.z);
		Assert.True (Find ("WaterPart").particleSystem.isPlaying);
		Assert.True (Find ("WaterSound").audio.isPlaying);
		Play ("wait 7");
		Assert.Equal (2.95f, Find ("Mask").transform.position.y, 3);
		At ("Bottle", 12.217616f, 5.55f);
		Assert.Equal (0f, Find ("Bottle").transform.eulerAngles.z);
		Assert.Equal (2, Find ("Water").renderer.sortingOrder);
		At ("MachineCap", 0f, 2.32f);
		At ("Next", 2.21f, -3.33f);
		Assert.Equal (1, Find ("YeahKids").audio.plays);
		Assert.True (Find ("StarPart").particleSystem.isPlaying);
		// Set low to show that tapping Next resets it to about 60 without showing an ad, as
		// IsAdReady is false; the range allows for one frame's 1/60 s.
		GameManager.Instance.AdTimer = 20f;
		Play ("tap Next");
		Assert.InRange (GameManager.Instance.AdTimer, 59.9f, 60f);
		Assert.Equal (0, Printed ("ad shown: AdMob interstitial"));
		// Next on level 1 loads after about a second: the game is still on level 1 at 0.9 s and on
		// level 2 by 1.1 s.
		Play ("wait 0.9");
		Assert.Equal (1, Application.loadedLevel);
		Play ("wait 0.2");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Theory]
	[InlineData (2)]
	[InlineData (4)]
	public void ChoiceIsKeptAndBringsNext (int level) {
		Reach (level);
		Assert.Equal (3, Find ("ParticlePl").renderer.sortingOrder);
		float scale = Find ("Icon1").transform.localScale.x;
		// The short wait lets the level's Start run before the choice arrives; level 2 stores it
		// in itemSelect, level 4 in GlassSelect.
		Play ("wait 0.05", "send FlavoureSelect 5", "wait 2.1");
		Assert.NotEqual (scale, Find ("Icon1").transform.localScale.x);
		Assert.Equal (5, level == 2 ? GameManager.Instance.itemSelect : GameManager.Instance.GlassSelect);
		At ("Next", 2.21f, -3.33f);
		Assert.Equal (1, Find ("Click").audio.plays);
		Assert.True (Find ("ParticlePl").particleSystem.isPlaying);
		Play ("tap Next");
		Assert.Equal (level + 1, Application.loadedLevel);
	}

	[Fact]
	public void FlavourFillTakesTheChosenSpritesAndEmptiesTheLayer () {
		Reach (2);
		Play ("send FlavoureSelect 4", "tap Next", "wait 0.1");
		Assert.Equal ("pineapple-slush", Sprite ("WFlavourLayer"));
		Assert.Equal ("pineapple-fill", Sprite ("FlavourLayer"));
		Assert.Equal ("pineapple", Sprite ("Flavour"));
		Assert.Equal ("pineapple-label", Sprite ("Label"));
		Assert.Equal (1, Printed ("ad shown: Chartboost"));
		Play ("tap MachineCap", "wait 3.5");
		At ("Hand", 1.377573f, 2.433329f);
		Play ("tap Cap", "wait 2.2");
		At ("Bottle", 1.505856f, 3.225434f);
		Assert.Equal (103f, Find ("Bottle").transform.eulerAngles.z);
		Assert.True (Find ("WaterPart").particleSystem.isPlaying);
		Play ("wait 1.5");
		Assert.InRange (Find ("FlavourLayer").transform.localScale.x, 0.1f, 0.9f);
		Play ("wait 5");
		Assert.Equal (0f, Find ("FlavourLayer").transform.localScale.x);
		Assert.False (Find ("WaterPart").particleSystem.isPlaying);
		At ("Bottle", 12.217616f, 5.55f);
		Assert.Equal (2, Find ("Water").renderer.sortingOrder);
		At ("MachineCap", 0f, 2.32f);
		At ("Next", 2.21f, -3.33f);
		Assert.Equal (1, Find ("YeahKids").audio.plays);
		Assert.True (Find ("Particle").particleSystem.isPlaying);
		Play ("tap Next");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void FlavourOutsideOneToNineKeepsThePlaceholders () {
		Reach (2);
		// 10 lies outside one to nine, so the later levels keep tk2dSprite's blank default.
		Play ("send FlavoureSelect 10");
		Reach (3);
		Assert.All (new[] { "WFlavourLayer", "FlavourLayer", "Flavour", "Label" }, name => Assert.Equal ("blank", Sprite (name)));
		Reach (5);
		Assert.All (new[] { "WFlavourLayer", "PourLayer", "GlassLayer" }, name => Assert.Equal ("blank", Sprite (name)));
		Reach (6);
		Assert.Equal ("blank", Sprite ("WFlavourLayer"));
	}

	[Fact]
	public void PourFillsTheChosenGlassOnce () {
		Reach (4);
		Play ("send FlavoureSelect 3");
		Reach (5);
		Assert.Equal ("apple-slush", Sprite ("WFlavourLayer"));
		Assert.Equal ("apple-pouring", Sprite ("PourLayer"));
		Assert.Equal ("charry", Sprite ("GlassLayer"));
		Assert.Equal ("glass-3", Sprite ("Glass"));
		Assert.Equal (9, Find ("StarPart").renderer.sortingOrder);
		// Two taps 1.1 s apart give one click and one pour sound: only the first tap fills the
		// glass.
		Play ("tap Button", "wait 1.1", "tap Button");
		Assert.Equal ("nob-on", Sprite ("Button"));
		Assert.Equal (1.4f, Find ("PourLayer").transform.localScale.y);
		Assert.Equal (1, Find ("Click").audio.plays);
		Assert.Equal (1, Find ("WaterSound").audio.plays);
		Assert.Equal (0, Find ("StarPart").particleSystem.emitted);
		Play ("wait 6");
		Assert.Equal (0f, Find ("GlassLayer").transform.localScale.z);
		Assert.Equal (0f, Find ("PourLayer").transform.localScale.y);
		At ("Straw", 0.1517318f, -2.42827f);
		At ("Next", 2.21f, -3.33f);
		Assert.Equal (10, Find ("StarPart").particleSystem.emitted);
		Play ("tap Next");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void SipShrinksTheDrinkWhileHeldAndTheButtonsLead () {
		Reach (6);
		Assert.Equal ("apple", Sprite ("WFlavourLayer"));
		Assert.Equal ("glass-7", Sprite ("Glass"));
		Play ("wait 3");
		Assert.Equal (1, Printed ("ad shown: Unity Ads"));
		At ("Replay", -2.14f, -2.85f);
		At ("Rate", 2.191527f, -2.848776f);
		Play ("wait 2");
		At ("TaptoEat", 12.191527f, -2.848776f);
		// ButtonUp starts a sip and ButtonDown ends it, as the unchanged scale after the extra 0.5
		// s shows; the second ButtonUp does not play SipSound again.
		Play ("send ButtonUp", "wait 1", "send ButtonUp", "send ButtonDown");
		float sipped = Find ("WFlavourLayer").transform.localScale.x;
		Assert.InRange (sipped, 0.8f, 0.83f);
		Assert.Equal (1, Find ("SipSound").audio.plays);
		Play ("wait 0.5", "tap Rate");
		Assert.Equal (sipped, Find ("WFlavourLayer").transform.localScale.x);
		Assert.Equal (1, Printed ("url opened: https://play.google.com/store/apps/details?id=com.example.slushgame"));
		Play ("tap Replay");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SippingStopsAtEmpty () {
		Reach (6);
		Play ("send ButtonUp", "wait 6");
		float empty = Find ("WFlavourLayer").transform.localScale.x;
		// Sipping may end a hair below zero, within 0.003, and then stops.
		Assert.InRange (empty, -0.003f, 0f);
		Play ("wait 1");
		Assert.Equal (empty, Find ("WFlavourLayer").transform.localScale.x);
	}

	[Fact]
	public void EscapeStepsBackOneLevelEvenHeldAndQuitsTheMenu () {
		for (int level = 1; level <= 6; level++) {
			Reach (level);
			// The key is listed for the first of three frames only, so holding it steps back just
			// one level.
			Player.Key (KeyCode.Escape, Program.Step, 3);
			Assert.Equal (level - 1, Application.loadedLevel);
		}
		Assert.False (Application.quitRequested);
		Program.Start ();
		Play ("key escape");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void AdTimerAsksOncePerCycleAcrossLevels () {
		// 61 s is 3660 frames, enough for the 60 s timer to run out once.
		Play ("wait 61");
		Assert.Equal (1, Printed ("ad requested: AdMob interstitial"));
		Assert.True (GameManager.Instance.IsAdReady);
		// While an ad is ready, the timer asks for no second one, even after tap Play loads level
		// 1.
		Play ("tap Play", "wait 61");
		Assert.Equal (1, Printed ("ad requested: AdMob interstitial"));
		Play ("tap Next");
		Assert.Equal (1, Printed ("ad shown: AdMob interstitial"));
		Assert.False (GameManager.Instance.IsAdReady);
		// Showing the ad restarted the 60 s count, so a new request comes between 59 and 61 s
		// later.
		Play ("wait 59");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Printed ("ad requested: AdMob interstitial"));
		Play ("wait 2");
		Assert.Equal (2, Printed ("ad requested: AdMob interstitial"));
	}

	[Fact]
	public void ButtonRotationSwingsBetweenPlusAndMinusTwenty () {
		GameObject button = null;
		// A builder of its own replaces the game's levels; Frame(0) runs Start and one Update with
		// no time passed.
		Player.Boot (() => { button = new GameObject ("Button"); button.AddComponent<ButtonRotation> (); });
		Player.Frame (0f);
		Assert.Equal (20f, button.transform.eulerAngles.z);
		// Each quarter second moves the angle 20 degrees, swinging 20, 0, -20, 0, 20 and so on.
		foreach (float z in new[] { 0f, -20f, 0f, 20f, 0f, -20f }) {
			Player.Frame (0.25f);
			Assert.Equal (z, button.transform.eulerAngles.z, 3);
		}
	}

	[Fact]
	public void DragFollowsThePointerKeepingTheGrabOffset () {
		GameObject box = null;
		Player.Boot (() => { new GameObject ("Camera").AddComponent<Camera> (); box = new GameObject ("Box"); });
		Drag drag = box.AddComponent<Drag> ();
		int downs = 0, moves = 0, ups = 0;
		drag.ActionDownEvent += () => downs++;
		drag.ActionMoveEvent += () => moves++;
		drag.ActionUpEvent += () => ups++;
		box.transform.position = new Vector3 (1f, 1f, 0f);
		// The screen's centre is the world's origin; 64 pixels make one unit.
		Player.MouseMove (new Vector3 (480f, 320f, 0f));
		Player.MouseDown (box);
		// 64 pixels right and up is one unit each way, so the box, grabbed 1 unit off the pointer
		// on each axis, should reach (2, 2).
		Player.MouseMove (new Vector3 (544f, 384f, 0f));
		// Two frames while held send OnMouseDrag twice, hence two move events against one down and
		// one up.
		Player.Frame (0.1f);
		Player.Frame (0.1f);
		Assert.False (Screen.showCursor);
		Assert.Equal (2f, box.transform.position.x);
		Assert.Equal (2f, box.transform.position.y);
		Player.MouseUp ();
		Assert.True (Screen.showCursor);
		Assert.Equal (new[] { 1, 2, 1 }, new[] { downs, moves, ups });
	}
}
