// The start: builds the scene as Unity's editor would, feeds the pointer and prints the screen.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

public class play {
	/// <summary>
	/// The parent is set after the components exist, so the new object starts at the world origin.
	/// </summary>
	static GameObject make(string name, Transform parent, params System.Type[] types) {
		var g = new GameObject(name, types);
		g.transform.parent = parent;
		return g;
	}
	// Puts the pointer on a world point, the inverse of Camera.ScreenToWorldPoint.
	public static void point(float x, float y) {
		// For example, point(3, 0) sets the pointer to (1260, 540), which the camera, left at the
		// origin, maps back to (3, 0).
		Input.mousePosition = new Vector3(960 + x * 100, 540 + y * 100, 0);
	}
	static RectTransform label(string name, Transform parent) => (RectTransform)make(name, parent, typeof(RectTransform), typeof(Text)).transform;

	public static rootscript buildScene(int level) {
		// Emptying the engine first lets each test build its own scene without the last one's
		// objects or coroutines.
		Engine.Reset();
		point(0, 0);
		var prefabs = new GameObject("prefabs");
		// Is(true) checks every parent, so the prefabs below this inactive object get no Start or
		// Update and are missed by searches; Instantiate copies them out with no parent, so the
		// copies run.
		prefabs.SetActive(false);
		var piece = make("piece", prefabs.transform, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(piece)).transform;
		piece.GetComponent<CircleCollider2D>().radius = 0.2f;
		make("empty", piece);
		make("beam", piece, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		var particle = make("particle", prefabs.transform, typeof(SpriteRenderer), typeof(particle)).transform;
		var explosion = make("explosion", prefabs.transform, typeof(explosion)).transform;
		// Five growing scales, from (1,1,1) to (5,5,1).
		explosion.GetComponent<explosion>().scales = Enumerable.Range(1, 5).Select(i => new Vector3(i, i, 1)).ToArray();
		make("burst", explosion, typeof(SpriteRenderer));

		var root = make("root", null, typeof(rootscript), typeof(AudioSource)).transform;
		var rootsc = root.GetComponent<rootscript>();
		rootsc.level = level;
		// The index into these four colours is a piece's type; the tests expect four types.
		rootsc.typeColors = new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1) };
		rootsc.particlePrefab = particle;
		rootsc.explosionPrefab = explosion;
		make("camera", root, typeof(Camera));
		make("background", root, typeof(SpriteRenderer), typeof(menu_background));
		rootsc.piecesRoot = make("table", root, typeof(pieces_root)).GetComponent<pieces_root>();
		rootsc.piecesRoot.piecePrefab = piece;
		rootsc.piecesRoot.tableWidth = 8;
		rootsc.piecesRoot.tableHeight = 4;
		var prot = make("prot", root, typeof(CircleCollider2D), typeof(prot_root));
		prot.tag = "prot";
		rootsc.protobj = prot.transform;
		var magnet = make("magnet", prot.transform, typeof(CircleCollider2D), typeof(prot_magnet));
		magnet.tag = "magnet";
		magnet.GetComponent<CircleCollider2D>().radius = 1;
		make("field", magnet.transform, typeof(SpriteRenderer));

		var canvas = make("canvas", null, typeof(canvas)).GetComponent<canvas>();
		canvas.rootobj = root;
		canvas.winscore = label("winscore", canvas.transform);
		canvas.wintotalscore = label("wintotalscore", canvas.transform);
		canvas.wintime = label("wintime", canvas.transform);
		var panel = make("failPanel", canvas.transform, typeof(failPanel), typeof(Image)).transform;
		panel.GetComponent<failPanel>().rootobj = root;
		canvas.failscore = label("failscore", panel);
		canvas.failtotalscore = label("failtotalscore", panel);
		make("button", panel, typeof(Button));
		make("levelInd", canvas.transform, typeof(Text), typeof(Animator), typeof(levelInd)).GetComponent<levelInd>().rootobj = root;
		make("highscore", null, typeof(highscore));
		return rootsc;
	}

	static void show() {
		// Each enabled sprite is printed as its name, its position to two decimals and its colour,
		// in the order the objects were made.
		foreach (var s in Object.FindObjectsOfType<SpriteRenderer>()) {
			var p = s.transform.position;
			if (s.enabled) WriteLine($"{s.gameObject.name} {p.x:F2} {p.y:F2} {s.color.r} {s.color.g} {s.color.b} {s.color.a}");
		}
		foreach (var t in Object.FindObjectsOfType<Text>()) {
			if (t.enabled && t.text != null) WriteLine(t.gameObject.name + ": " + t.text);
		}
		WriteLine("--");
	}

	// The level is the first argument; a line of input is a second of play, "x y" moves the pointer.
	public static void Main(string[] args) {
		// Without this, F2 and float.TryParse would follow the machine's culture and could write
		// or expect a comma as the decimal mark.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		buildScene(args.Length > 0 ? int.Parse(args[0]) : 1);
		// One frame before the first print, so each script's Start and first Update have run.
		Engine.Frame();
		show();
		// Reading stops at the end of input; each line, even an empty one, runs one second of
		// sixty frames.
		for (int second = 1; ReadLine() is string line; second++) {
			var xy = line.Split();
			// A line that is not exactly two numbers leaves the pointer where it was.
			if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y)) {
				point(x, y);
			}
			for (int frame = 0; frame < 60; frame++) {
				Engine.Frame();
			}
			// The level label's fade has played: its animation event.
			if (second == 1) Object.FindObjectOfType<levelInd>().disabletext();
			show();
		}
	}
}
