// The start: does the engine's part on the stand-in. It builds the scenes that the scripts load by name,
// attaches the real scripts with their inspector values, and plays a short scripted run at a fixed step.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Every Run and Tap advances in steps of this size, and the tests expect positions at its
	/// multiples, so changing it shifts every expected value.
	/// </summary>
	public const float Step = 0.25f;
	public static readonly Texture full = new Texture(), empty = new Texture(), selected = new Texture();

	public static void Setup()
	{
		// Order matters: the intro loads the scene after it in this list, so cat1 must follow
		// _cat_intro.
		Engine.buildList = new[] { "main_menu", "SelectLevel_1", "SelectLevel_2", "SelectLevel_3", "_cat_intro", "cat1", "cat2" };
		Engine.builder = Build;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	// A screen element 0.1 wide and high; the screen is the unit square.
	static GUITexture Gui(string name, float x, float y, float alpha, GameObject parent = null)
	{
		GUITexture t = Make(name, x, y, parent).AddComponent<GUITexture>();
		t.transform.localScale = new Vector3(0.1f, 0.1f);
		t.color = new Color(1, 1, 1, alpha);
		t.texture = empty;
		return t;
	}

	static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene.StartsWith("SelectLevel_")) {
			Make("camera", 0, 0).AddComponent<Camera>().gameObject.AddComponent<GUILayer>();
			GameObject page = Make("page", 0, 0);
			page.AddComponent<AudioSource>();
			// "SelectLevel_" has 12 characters, so index 12 is the page digit: '1' gives cat, '2'
			// for and '3' cem; any other digit throws.
			page.AddComponent<sel_level>().prefix1 = new[] { "cat", "for", "cem" }[scene[12] - '1'];
			Gui("1", 0.3f, 0.5f, 0.55f);
			Gui("2", 0.5f, 0.5f, 0.55f);
			Gui("back", 0.1f, 0.9f, 1);
			Gui("arrow_r", 0.9f, 0.1f, 1).gameObject.AddComponent<AudioSource>();
			Gui("arrow_l", 0.1f, 0.1f, 1).gameObject.AddComponent<AudioSource>();
			Make("load", 0.5f, -1);
			Gui("select", 0.5f, -1, 1).texture = selected;
		}
		if (scene == "_cat_intro") {
			Make("intro", 0, 0).AddComponent<anim_lvl_1>().timer = 1;
			Gui("blp", 0.5f, 0.5f, 0).transform.localScale = new Vector3(1, 1);
		}
		// _cat_intro does not match here. The next level adds one to the single digit, so cat1
		// gives cat2.
		if (scene.StartsWith("cat")) Level(scene, "cat" + (scene[3] - '0' + 1));
	}

	static void Level(string scene, string next)
	{
		GameObject camera = Make("camera", 0, 0);
		camera.AddComponent<Camera>().orthographicSize = 10;
		GUI_Scale zoom = camera.AddComponent<GUI_Scale>();
		zoom.speed = 1;
		zoom.max_timer = zoom.timer = 1;
		Make("hero", 0, 0).AddComponent<Rigidbody>().gameObject.AddComponent<Collider>();

		// At y 1 both button sets are off the screen; the finish sets it to 0, pause to 2.
		GameObject end = Make("end", 0.5f, 1);
		string[] finish = { "b_nl", "b_sl", "b_rl" }, pause = { "b_menu", "b_resume", "b_restart", "b_exit" };
		// With end at y 0, the finish buttons sit at x 0.2, 0.5 and 0.8, all at y 0.5; the tests
		// touch (0.2, 0.5) to hit b_nl.
		for (int i = 0; i < 3; i++) Gui(finish[i], i * 0.3f - 0.3f, 0.5f, 1, end);
		// At local y -1.5, the pause buttons reach y 0.5 when end moves to 2.
		for (int i = 0; i < 4; i++) Gui(pause[i], i * 0.2f - 0.3f, -1.5f, 1, end);
		Gui("joy", 0.15f, 0.15f, 0.35f);
		Gui("joy_center", 0.15f, 0.15f, 0.35f);
		Make("ads", 0.5f, -1);
		Gui("b_pause", 0.9f, 0.9f, 1);
		// The stars sit at x 0.4, 0.5 and 0.6; only star1 starts full.
		for (int i = 1; i <= 3; i++) Gui("star" + i, 0.3f + i * 0.1f, 0.8f, 1).texture = i == 1 ? full : empty;
		Make("t_time", 0.5f, 0.95f).AddComponent<GUIText>();
		guis hud = Make("hud", 0, 0).AddComponent<guis>();
		hud.st1 = 60;
		hud.st2 = 40;
		hud.st3 = 20;
		hud.next_level = next;

		// Moving the hero to x 5 picks the key up; with destroy set, the barrier goes too.
		keys key = Make("key", 5, 0).AddComponent<keys>();
		key.@object = Make("barrier", 6, 0);
		key.destroy = true;
		key.speed = 1;
		key.max_timer = key.timer = 1;
		// This name is the PlayerPrefs key that the pickup saves, bonus_cat1 here.
		Make("bonus", 10, 0).AddComponent<get_bonus>().level_name = "bonus_" + scene;
		Gui("image_b", 0.8f, 1.5f, 1);
		pila_run saw = Make("saw", 20, 0).AddComponent<pila_run>();
		saw.right = true;
		saw.speed = 1;
		saw.max_timer = saw.timer = 1;
		PlatformShuttle platform = Make("platform", 30, 0).AddComponent<PlatformShuttle>();
		platform.storona = 1;
		// ResetX equals the start x, so the snap puts the platform back at 30.
		platform.ResetX = 30;

		GameObject fireplace = Make("fire", 15, 0);
		fireplace.AddComponent<Collider>();
		fire flames = fireplace.AddComponent<fire>();
		for (int i = 1; i <= 3; i++) {
			GameObject part = Make("part" + i, 15, 0);
			// part1 and part2 start on and part3 off; a rock contact turns all three around.
			part.AddComponent<ParticleEmitter>().emit = i < 3;
			// GetField finds only public fields; a missing field gives null, and SetValue then
			// throws.
			typeof(fire).GetField("part" + i).SetValue(flames, part);
		}
		GameObject rock = Make("rock", 15, 3);
		rock.tag = "rock";
		rock.AddComponent<Collider>();

		said speaker = Make("speaker", 25, 2).AddComponent<said>();
		// The speeches wait parked at y 999, and the speaker's y angle picks the one that drops to
		// 0.
		for (int i = 1; i <= 8; i++) typeof(said).GetField("s" + i).SetValue(speaker, Make("speech" + i, 25, 999));
		Make("ninja", 3, 0).AddComponent<Animation>().gameObject.AddComponent<ninja>();

		GameObject art = Make("graphics", 0, 0);
		// The music is already playing before graphics starts, so low CPU mode has something to
		// stop.
		art.AddComponent<AudioSource>().Play();
		art.AddComponent<graphics>();
		Make("replace_wall", 0, -5);
		// In low CPU mode, frazi at a 60 degree tilt is removed; the tests keep one tilted at 49.
		Make("frazi", 0, 5).transform.localEulerAngles = new Vector3(60, 0);
		Make("hp_text", 0, 0);
	}

	public static void Run(float seconds)
	{
		// 0.25 is exact in binary, so t sums without drift: Run(0.5f) is exactly two frames and
		// Run(0.75f) three. The loop stops early once the engine quits.
		for (float t = 0; t < seconds && !Engine.quit; t += Step) Engine.Frame(Step);
	}

	// One frame touching the element, then one with the touch released.
	public static void Tap(string name)
	{
		Engine.Touch(GameObject.Find(name).transform.position);
		Run(Step);
		Engine.Release();
		Run(Step);
	}

	static string Stars()
	{
		// Lists the names of the stars that show the full texture, such as "star1 star2".
		return string.Join(" ", new[] { "star1", "star2", "star3" }.Where(s => GameObject.Find(s).guiTexture.texture == full));
	}

	public static void Main()
	{
		Setup();
		Engine.Load("SelectLevel_1");
		// A new page ignores taps in its first half second.
		Run(0.5f);
		Tap("arrow_r");
		Run(0.5f);
		Tap("arrow_l");
		Run(0.5f);
		Tap("1");
		Run(2.5f);

		GameObject hero = GameObject.Find("hero");
		// The hero is moved directly, one step a frame, past the key at 5 and the bonus at 10.
		while (hero.transform.position.x < 12) {
			hero.transform.position = hero.transform.position + new Vector3(Step, 0);
			Run(Step);
		}
		Console.WriteLine("key taken: " + (GameObject.Find("key") == null) + ", barrier gone: " + (GameObject.Find("barrier") == null));
		Console.WriteLine("bonus saved: " + PlayerPrefs.GetInt("bonus_cat1") + ", image_b at y " + GameObject.Find("image_b").transform.position.y + " alpha " + GameObject.Find("image_b").guiTexture.color.a);

		Engine.Contact(GameObject.Find("rock"), GameObject.Find("fire"));
		Console.WriteLine("fire hit: part1 " + GameObject.Find("part1").particleEmitter.emit + ", part2 " + GameObject.Find("part2").particleEmitter.emit + ", part3 " + GameObject.Find("part3").particleEmitter.emit);
		Run(5);
		Console.WriteLine("fire gone 5 s later: " + (GameObject.Find("fire") == null));

		GameObject speaker = GameObject.Find("speaker");
		// A y angle of 2 picks speech2.
		speaker.transform.eulerAngles = new Vector3(0, 2, 0);
		Run(1);
		Console.WriteLine("speech2 at y " + GameObject.Find("speech2").transform.position.y);
		Run(2);
		Console.WriteLine("speech2 at y " + GameObject.Find("speech2").transform.position.y + ", speaker angle " + speaker.transform.eulerAngles.y);

		// An animation's event asks the ninja for a clip.
		GameObject.Find("ninja").GetComponent<ninja>().PlayAnimationClip("jump");
		Console.WriteLine("ninja plays jump: " + GameObject.Find("ninja").animation.IsPlaying("jump"));

		// A hero drag of 10 is what ends the level here and in the tests.
		hero.rigidbody.drag = 10;
		Run(Step);
		Console.WriteLine("finish: time " + GameObject.Find("t_time").guiText.text + ", stars " + Stars());
		Tap("b_nl");
		Run(1);
		Tap("b_pause");
		Tap("b_exit");
		Console.WriteLine("quit in " + Application.loadedLevelName + ", time " + GameObject.Find("t_time").guiText.text);
		Console.WriteLine("saved: " + string.Join(", ", Engine.prefs.Select(p => p.Key + "=" + p.Value)));
	}
}
