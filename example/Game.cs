// The console host: plays the engine's part for the game's scripts. It builds the splash, menu and
// game scenes in code (art and sound are blank named placeholders), feeds typed input to the engine
// stand-in and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	/// <summary>
	/// Shows the first scene's screen, then runs one command per input line and reprints the
	/// screen; the quit flag is checked before each read, so once a script calls Application.Quit
	/// the loop ends without waiting for more input.
	/// </summary>
	public static void Main() {
		Start(0);
		Console.WriteLine(Screen());
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.WriteLine(Screen());
		}
	}

	/// <summary>
	/// Registers the three scene builders by build index and builds the chosen scene at once.
	/// Register overwrites by index, so calling Start again, as each test does, just rebuilds from
	/// scratch.
	/// </summary>
	public static void Start(int scene) {
		Engine.Register(0, "splash", () => make("splash").AddComponent<splashscript>());
		Engine.Register(1, "mainmenu", menu);
		Engine.Register(2, "game", level);
		Engine.Load(scene);
	}

	// hold S, tap NAME, esc, wait S
	public static void Run(string command) {
		// Splitting drops empty words, so extra spaces do no harm; an empty line has no first word
		// and falls through to the help text.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "hold":
			// The button stays down for the given time in frames, then up for three seconds so
			// that whatever the release sets going can finish before the screen prints. The first
			// pressed frame reads as GetMouseButtonDown and the first released one as
			// GetMouseButtonUp; hold 1.3 is 78 frames down, then 180 up.
			Input.mouse = true;
			wait(seconds(words));
			Input.mouse = false;
			wait(3);
			break;
		case "tap":
			// Clicks the first active button with that name that accepts the click, so of
			// same-named buttons such as restart on the win and fail panels, the one on the shown
			// panel gets it. ToList copies the list first, since a click may create objects while
			// Engine.objects is being read.
			if (!Engine.All<Button>().Where(b => b.name == words[1]).ToList().Any(b => b.Click())) Console.WriteLine("can't tap " + words[1]);
			wait(0.1f);
			break;
		case "esc":
			// Escape is down for exactly one frame, so a script polling GetKey sees it once.
			Input.escape = true;
			Engine.Step();
			Input.escape = false;
			wait(0.1f);
			break;
		case "wait":
			wait(seconds(words));
			break;
		default:
			Console.WriteLine("commands: hold S, tap NAME, esc, wait S");
			break;
		}
	}

	/// <summary>
	/// Lists only what sits in active objects: buttons that are not interactable are left out, an
	/// inactive text is missing rather than empty, and each sprite shows the world x span of its
	/// bounds, e.g. pillar2 as 2.50..3.50.
	/// </summary>
	public static string Screen() =>
		"scene: " + Engine.scene +
		"\nbuttons: " + string.Join(" ", Engine.All<Button>().Where(b => b.interactable).Select(b => b.name)) +
		"\ntexts: " + string.Join(", ", Engine.All<Text>().Select(t => t.name + "=" + t.text)) +
		"\nsprites: " + string.Join(", ", Engine.All<SpriteRenderer>().Select(s => $"{s.name} {s.bounds.min.x:0.00}..{s.bounds.max.x:0.00}"));

	/// <summary>
	/// Invariant culture makes 1.3 parse the same under any system locale.
	/// </summary>
	static float seconds(string[] words) => float.Parse(words[1], CultureInfo.InvariantCulture);
	/// <summary>
	/// Runs 60 frames per second of the given time, rounded to whole frames: 0.1 gives 6, 1.17
	/// gives 70. While timeScale is 0 the frames still run, but with a deltaTime of 0.
	/// </summary>
	static void wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step();
	}

	/// <summary>
	/// A GameObject joins the scene on construction; a child of an inactive parent stays out of
	/// Engine.All even while its own flag is on.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}
	static T add<T>(string name, bool active = true) where T : Component, new() => make(name, null, active).AddComponent<T>();
	/// <summary>
	/// onClick is replaced, not added to, so the button runs just this one action.
	/// </summary>
	static Button button(GameObject parent, string name, Action click) {
		Button b = make(name, parent).AddComponent<Button>();
		b.onClick = click;
		return b;
	}
	static Text text(GameObject parent, string name, string value, bool active = true) {
		Text t = make(name, parent, active).AddComponent<Text>();
		t.text = value;
		return t;
	}
	/// <summary>
	/// x and y place the box centre relative to the object, and width and height are in its own
	/// units, so they scale with its localScale.
	/// </summary>
	static Collider2D box(GameObject o, float x, float y, float width, float height, bool trigger = false) {
		Collider2D c = o.AddComponent<Collider2D>();
		c.offset = new Vector2(x, y);
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
		return c;
	}
	/// <summary>
	/// Index i holds the sprite named name plus i + 1, e.g. background1 at 0.
	/// </summary>
	static Sprite[] sprites(string name) => new[] { new Sprite(name + "1"), new Sprite(name + "2"), new Sprite(name + "3") };

	/// <summary>
	/// Builds the main menu and hands each object to the menu script's fields; the exit and level
	/// panels start inactive, so only play, sound and rate show at first.
	/// </summary>
	static void menu() {
		mainpanelscritp m = make("menu").AddComponent<mainpanelscritp>();
		m.mainpanel = make("mainpanel");
		button(m.mainpanel, "play", m.playbuttonclick);
		m.soundbtn = button(m.mainpanel, "sound", m.soundbutton).gameObject.AddComponent<Image>();
		button(m.mainpanel, "rate", m.Rateus);
		m.soundon = new Sprite("soundon");
		m.soundoff = new Sprite("soundoff");
		m.soundbtn.sprite = m.soundon;
		m.soundobj = add<AudioSource>("music").gameObject;
		m.exitpanel = make("exitpanel", null, false);
		button(m.exitpanel, "yes", m.yesbuttonclick);
		button(m.exitpanel, "no", m.nobuttonclick);
		m.lvlpanel = make("lvlpanel", null, false);
		GameObject[] pages = { m.lvlpanela = make("lvlpanela", m.lvlpanel), m.lvlpanelb = make("lvlpanelb", m.lvlpanel), m.lvlpanelc = make("lvlpanelc", m.lvlpanel) };
		m.LevelsToiteract = new GameObject[15];
		// Five buttons to a page by i / 5: level0 to level4 on lvlpanela, level5 to level9 on
		// lvlpanelb, level10 to level14 on lvlpanelc; only level0 starts interactable.
		for (int i = 0; i < 15; i++) {
			// A fresh copy per pass gives each click handler its own index; capturing i itself
			// would hand every button the 15 left after the loop.
			int level = i;
			Button b = button(pages[i / 5], "level" + i, () => m.levelselec(level));
			b.interactable = i == 0;
			m.LevelsToiteract[i] = b.gameObject;
		}
		m.Backbtn = button(m.lvlpanel, "back", m.Back).gameObject;
		m.Nextbtn = button(m.lvlpanel, "next", m.next).gameObject;
		MAINBGRANDOM bg = m.gameObject.AddComponent<MAINBGRANDOM>();
		bg.bgs = new[] { add<Image>("background"), add<Image>("foreground") };
		bg.bgsprites = sprites("background");
		bg.forgroundsprite = sprites("foreground");
	}

	// A pillar's 1 x 4 sprite pivots at its top middle, so its top stands at y 0.
	static GameObject pillar(string name, float x, float width, GameObject parent = null) {
		GameObject p = make(name, parent);
		p.tag = "Pilar";
		p.transform.position = new Vector3(x, 0, 0);
		// Only x is scaled, so the pillar spans x - width/2 to x + width/2: pillar1 at 0 with
		// width 1.5 covers -0.75..0.75, pillar2 at 3 covers 2.5..3.5, leaving a first gap from
		// 0.75 to 2.5.
		p.transform.localScale = new Vector3(width, 1, 1);
		p.AddComponent<SpriteRenderer>().sprite = new Sprite("pillar", 1, 4, 0.5f, 4);
		// The box matches the sprite, centred 2 below the top and 4 high, so it spans y -4..0 and
		// widens with the scale.
		box(p, 0, -2, 1, 4);
		// perfectpoint sits at the middle of the pillar's top, as a child so it moves and is
		// copied with the pillar.
		make("perfectpoint", p);
		return p;
	}

	/// <summary>
	/// Builds the play scene and wires each object into the scripts that use it; chained
	/// assignments give several fields the same instance, such as the stick's NEWSTICK, which the
	/// manager, play panel and hero all reach.
	/// </summary>
	static void level() {
		Gamemanager1 gm = make("manager").AddComponent<Gamemanager1>();
		playpanel pp = gm.gameObject.AddComponent<playpanel>();

		GameObject cam = make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(2, -1, -10);
		cam.AddComponent<Camera>().aspect = 9f / 16;
		gm.cmmove = cam.AddComponent<CamerMove>();
		gm.cmmove.targetx = 2;
		gm.cmmove.speed = 10;
		Animator cameraani = cam.AddComponent<Animator>();
		cameraani.enabled = false;

		// The template pillar hangs under the inactive prefabs object, so it is not drawn, hit or
		// listed, while clones from Instantiate have no parent and come out active; only the
		// template carries pilarscript.
		gm.cubetogenerate = pillar("pillar", 0, 1, make("prefabs", null, false));
		gm.cubetogenerate.AddComponent<pilarscript>();
		gm.previous = pillar("pillar1", 0, 1.5f);
		gm.current = gm.nextcube = pillar("pillar2", 3, 1);

		GameObject st = make("stick");
		// The stick's foot stands near pillar1's right edge with zero height; its sprite pivots at
		// the bottom middle, so localScale.y is its length upward.
		st.transform.position = new Vector3(0.65f, 0, 4);
		st.transform.localScale = new Vector3(0.03f, 0, 1);
		st.AddComponent<SpriteRenderer>().sprite = new Sprite("stick", 1, 1, 0.5f, 0);
		st.AddComponent<AudioSource>();
		NEWSTICK stick = gm.newstick = pp.stickscript = st.AddComponent<NEWSTICK>();
		stick.anim = st.AddComponent<Animator>();
		stick.stickstand = add<AudioSource>("stickstand", false);
		stick.GM = gm;

		NEWPLAYER hero = stick.player = make("hero").AddComponent<NEWPLAYER>();
		// On pillar1, the hero's box spans x 0.15..0.55 and y 0..0.8.
		hero.transform.position = new Vector3(0.35f, 0, 0);
		hero.gameObject.AddComponent<AudioSource>();
		hero.anim = hero.gameObject.AddComponent<Animator>();
		box(hero.gameObject, 0, 0.4f, 0.4f, 0.8f);
		hero.GM = gm;
		hero.stickrefrence = stick;
		hero.cameraani = cameraani;

		GameObject coin = make("coin");
		coin.tag = "coin";
		// The coin's trigger spans x 1.45..1.75 and y 0.25..0.55, inside the first gap at the
		// hero's height.
		coin.transform.position = new Vector3(1.6f, 0.4f, 0);
		box(coin, 0, 0, 0.3f, 0.3f, true);
		coin.AddComponent<destroycoin>();

		hero.helptext = text(null, "help", "Hold the screen to grow the stick");
		hero.helptext.gameObject.AddComponent<fadeoutscript>().enabled = false;
		gm.perfecttext = text(null, "perfect", "Perfect!", false).gameObject;
		gm.perfecttext.AddComponent<perfectpopuooff>();
		gm.perfectsound = add<AudioSource>("perfectsound", false);
		gm.a1 = make("a1");
		gm.a2 = make("a2");
		add<soundmanager>("soundmanager").playerfall = add<AudioSource>("playerfall");

		backgroundimagemove bm = add<backgroundimagemove>("background");
		bm.background = bm.gameObject.AddComponent<Image>();
		bm.backgroundarray = sprites("background");
		offsetscript fg = bm.ofscr = hero.ofsetscript = add<offsetscript>("foreground");
		fg.gameObject.AddComponent<MeshRenderer>();
		fg.materialarray = new[] { new Material("foreground1"), new Material("foreground2"), new Material("foreground3") };

		GameObject play = gm.playpanel = pp.mainpanel = hero.playpanel = make("playpanel");
		gm.scoretext = text(play, "score", "0");
		gm.targettxt = text(play, "target", "");
		button(play, "pause", gm.paused);
		button(play, "jump", hero.jump);
		gm.pausedpanel = make("pausedpanel", null, false);
		button(gm.pausedpanel, "resume", gm.Resume);
		gm.winPAnel = make("winpanel", null, false);
		button(gm.winPAnel, "next", pp.next);
		button(gm.winPAnel, "menu", pp.mainmenubutton);
		button(gm.winPAnel, "restart", pp.restartbutton);
		// The win and fail panels each have restart and menu buttons bound to the same playpanel
		// handlers; only the shown panel's buttons can be tapped.
		gm.fail = hero.failpanel = make("failpanel", null, false);
		hero.highestscore = text(gm.fail, "highscore", "");
		gm.currentscore = text(gm.fail, "currentscore", "");
		button(gm.fail, "restart", pp.restartbutton);
		button(gm.fail, "menu", pp.mainmenubutton);
		pp.exitpanel = make("exitpanel");
		button(pp.exitpanel, "yes", pp.yesbuttonclick);
		button(pp.exitpanel, "no", pp.nobuttonclick);
	}
}
