/*
 * Drives the game from text: Start records where the URL list and ad counters stand and boots
 * Player with the seven builders, and Main hands each input line to Run until input ends or the
 * game quits. Each builder made by Level creates the script object, which also holds the Camera,
 * then one placeholder per listed name. Run turns lines into taps, messages, keys or waits, and
 * Report prints what changed since its last call.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Does the Unity player's part: builds each level's objects as its scene holds them, loads
/// level 0, runs frames of 1/60 s and turns typed commands into taps, messages and keys.
/// </summary>
public static class Program {

	public static TextWriter Out = Console.Out;
	/// <summary>
	/// Seconds per frame; wait turns seconds into frames with it, so wait 1.1 runs Math.Round(66) =
	/// 66 frames.
	/// </summary>
	public const float Step = 1f / 60f;
	const string Script = "Main Camera";
	/// <summary>
	/// Counts already printed, so Report prints only the rise. Start sets them to the current
	/// values, not zero, because openedURLs and the ad counters are static and keep growing across
	/// boots.
	/// </summary>
	static int urls, requested, shown, chartboosts, unityAds;

	/// <summary>Build order; a button is NAME:MESSAGE, its tk2dButton sending MESSAGE to the script object.</summary>
	static readonly Action[] Levels = {
		Level (typeof (Scene1), "Glass Play:NextLevelLoad Smoke BgSound Click Policy:Policy More:Morebtn"),
		Level (typeof (Scene2), "Hand WaterPart StarPart MachineCap:MechineCap Bottle Cap:BottleCap Mask WaterSound Water Next:NextLevelLoad YeahKids Click"),
		Level (typeof (Scene3), "Icon1 Icon2 Icon3 Icon4 Icon5 Icon6 Icon7 Icon8 Icon9 ParticlePl Next:NextLevelLoad Click"),
		Level (typeof (Scene4), "Hand WaterPart Particle WFlavourLayer FlavourLayer Flavour Label MachineCap:MechineCap Bottle Cap:BottleCap Water Next:NextLevelLoad YeahKids Click"),
		Level (typeof (Scene5), "Icon1 Icon2 Icon3 Icon4 Icon5 Icon6 Icon7 Icon8 Icon9 ParticlePl Next:NextLevelLoad Click"),
		Level (typeof (Scene6), "WFlavourLayer PourLayer GlassLayer StarPart Glass Button:ButtonFilling Straw Next:NextLevelLoad Click WaterSound"),
		Level (typeof (Scene7), "WFlavourLayer Glass Replay:Replay Rate:Rate TaptoEat SipSound"),
	};

	static void Main () {
		Start ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			Run (line);
		if (Application.quitRequested)
			Out.WriteLine ("quit");
	}

	/// <summary>
	/// Returns a builder instead of building now: Player.Load calls it on every load of the level,
	/// after setting loadedLevel and clearing objects, so each visit gets fresh objects.
	/// </summary>
	static Action Level (Type script, string objects) {
		return () => {
			Out.WriteLine ("level " + Application.loadedLevel + " loaded: " + script.Name);
			GameObject main = new GameObject (Script);
			main.AddComponent<Camera> ();
			main.AddComponent (script);
			foreach (string entry in objects.Split (' ')) {
				// An entry with no colon gives a plain object; Play:NextLevelLoad gives object
				// Play, whose tk2dButton sends NextLevelLoad to the script object on mouse up.
				string[] parts = entry.Split (':');
				GameObject placeholder = new GameObject (parts [0]);
				// All four components go on every placeholder, so GetComponent for any of them
				// finds one and show can report sprite, sound and particles.
				placeholder.AddComponent<Renderer> ();
				placeholder.AddComponent<AudioSource> ();
				placeholder.AddComponent<ParticleSystem> ();
				placeholder.AddComponent<tk2dSprite> ();
				if (parts [0] == "BgSound")
					placeholder.AddComponent<SoundController> ();
				if (parts.Length > 1) {
					tk2dButton button = placeholder.AddComponent<tk2dButton> ();
					button.targetObject = main;
					button.messageName = parts [1];
				}
			}
		};
	}

	/// <summary>A new world at level 0.</summary>
	public static void Start () {
		urls = Application.openedURLs.Count;
		requested = AdsHandler.Instance.interstitialsRequested;
		shown = AdsHandler.Instance.interstitialsShown;
		chartboosts = AdsHandler.Instance.chartboostsShown;
		unityAds = Advertisement.shown;
		Player.Boot (Levels);
	}

	public static void Run (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// The key is the verb plus the word count, so tap Play becomes tap 2; a known verb with
		// the wrong count, or a failed when guard, falls to default.
		string command = words.Length == 0 ? "" : words [0] + " " + words.Length;
		int number;
		double seconds;
		switch (command) {
		case "tap 2":
			GameObject target = GameObject.Find (words [1]);
			if (target == null) {
				Out.WriteLine ("no object " + words [1]);
				return;
			}
			// tk2dButton acts on OnMouseUp, so the button's message is sent during MouseUp, before
			// the single frame runs.
			Player.MouseDown (target);
			Player.MouseUp ();
			Frame ();
			break;
		case "send 2":
			GameObject.Find (Script).SendMessage (words [1]);
			Frame ();
			break;
		case "send 3" when int.TryParse (words [2], out number):
			GameObject.Find (Script).SendMessage (words [1], number);
			Frame ();
			break;
		case "key 2" when words [1] == "escape":
			// Player.Key runs the frame itself, with the key down only in that frame, so Report is
			// called here rather than Frame.
			Player.Key (KeyCode.Escape, Step);
			Report ();
			break;
		case "wait 2" when double.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
			// Frames are counted by rounding, so wait 0.05 runs 3 frames; the loop also stops at
			// once if a frame requests quit.
			for (int i = 0; i < Math.Round (seconds / Step) && !Application.quitRequested; i++)
				Frame ();
			break;
		case "show 2":
			// Searches Player.objects, inactive objects included, unlike tap and send; no frame is
			// run.
			GameObject shownObject = Player.objects.Find (o => o.name == words [1]);
			Out.WriteLine (shownObject == null ? "no object " + words [1] : Show (shownObject));
			break;
		case "":
			break;
		default:
			Out.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static void Frame () {
		Player.Frame (Step);
		Report ();
	}

	/// <summary>Prints each URL opened and each ad requested or shown since the last report.</summary>
	static void Report () {
		// urls is the index of the next unprinted URL, so each URL opened since the last report is
		// printed once, in order.
		for (; urls < Application.openedURLs.Count; urls++)
			Out.WriteLine ("url opened: " + Application.openedURLs [urls]);
		Count (ref requested, AdsHandler.Instance.interstitialsRequested, "ad requested: AdMob interstitial");
		Count (ref shown, AdsHandler.Instance.interstitialsShown, "ad shown: AdMob interstitial");
		Count (ref chartboosts, AdsHandler.Instance.chartboostsShown, "ad shown: Chartboost");
		Count (ref unityAds, Advertisement.shown, "ad shown: Unity Ads");
	}

	static void Count (ref int seen, int now, string line) {
		for (; seen < now; seen++)
			Out.WriteLine (line);
	}

	static string Show (GameObject o) {
		Transform t = o.transform;
		string line = FormattableString.Invariant ($"{o.name}: active {o.activeSelf}, position ({t.position.x:0.000}, {t.position.y:0.000}), rotation {t.eulerAngles.z:0.000}, scale ({t.localScale.x:0.000}, {t.localScale.y:0.000}, {t.localScale.z:0.000})");
		tk2dSprite sprite = o.GetComponent<tk2dSprite> ();
		if (sprite != null)
			line += FormattableString.Invariant ($", sprite {sprite.spriteName}, alpha {sprite.color.a:0.000}, order {o.renderer.sortingOrder}");
		if (o.audio != null)
			line += ", sound " + o.audio.plays + " played" + (o.audio.isPlaying ? ", playing" : "");
		if (o.particleSystem != null)
			line += ", particles " + (o.particleSystem.isPlaying ? "playing" : "stopped") + ", " + o.particleSystem.emitted + " emitted";
		return line;
	}
}
