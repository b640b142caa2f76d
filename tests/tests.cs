/*
 * Drives the game through play.buildScene and Engine.Frame: each test parks the pieces it doesn't
 * need, lays the ones it does, moves the pointer and runs frames, then checks the scene, the label
 * texts and the stored prefs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts level 2 as play does, one frame in, with prefs of its own.
public class tests {
	rootscript rootsc;
	canvas canvas;
	public tests() {
		// A new empty file for each test, so stored totals start at zero.
		PlayerPrefs.file = Path.GetTempFileName();
		rootsc = play.buildScene(2);
		Engine.Frame();
		canvas = Object.FindObjectOfType<canvas>();
	}
	static void run(float seconds) {
		for (int frame = 0; frame < seconds * 60; frame++) Engine.Frame();
	}
	static piece[] pieces() => Object.FindObjectsOfType<piece>();
	// Moves every piece off the table, for lay to put the ones a test needs back.
	static void clear() {
		var all = pieces();
		// Parked well below the table, whose pieces lie between -4 and 4, and spread along x.
		for (int i = 0; i < all.Length; i++) all[i].transform.position = new Vector3(i, -50, 0);
	}
	static piece lay(int type, float x, float y) {
		// Only a parked piece is taken, so each call lays a different one; First throws once a
		// type has none left.
		var p = pieces().First(p => p.pieceType == type && p.transform.position.y < -9);
		p.transform.position = new Vector3(x, y, 0);
		return p;
	}
	/// <summary>
	/// A hidden label gives null, so the checks tell hidden text from shown text.
	/// </summary>
	static string text(RectTransform label) => label.GetComponent<Text>().enabled ? label.GetComponent<Text>().text : null;
	static void win() {
		clear();
		// Nine pieces of one type fill the stack at level 2, as 5 + 2*2 = 9.
		for (int i = 0; i < 9; i++) lay(3, 3, 0);
		play.point(3, 0);
		run(0.1f);
	}

	[Fact]
	public void aLevelLaysItsPiecesAndShowsItsNumber() {
		Assert.Equal(new[] { 9, 9, 9, 9 }, pieces().GroupBy(p => p.pieceType).OrderBy(g => g.Key).Select(g => g.Count()));
		Assert.All(pieces(), p => Assert.Equal(rootsc.typeColors[p.pieceType], p.GetComponent<SpriteRenderer>().color));
		Assert.All(pieces(), p => Assert.InRange(p.transform.position.y, -4, 4));
		Assert.Equal("Level 2", Object.FindObjectOfType<levelInd>().GetComponent<Text>().text);
	}

	[Fact]
	public void theCollectorStacksOneTypeAndItsMagnetPullsThatTypeIn() {
		clear();
		lay(2, 3, 0);
		var near = lay(2, 3, 1);
		var other = lay(1, 2, 0);
		play.point(3, 0);
		Engine.Frame();
		Assert.Equal(3, rootsc.protobj.position.x, 3);
		Assert.Equal((2, 1, true), (rootsc.activePieceType, rootsc.piecesQuantity, (bool)near));
		Engine.Frame();
		var magnet = rootsc.protobj.GetChild(0);
		Assert.Equal(0.9f, magnet.localScale.y, 3);
		Assert.Equal(new Color(0, 0, 1, 0.5f), magnet.GetChild(0).GetComponent<SpriteRenderer>().color);
		Assert.Equal((2, false, true), (rootsc.piecesQuantity, (bool)near, (bool)other));
	}

	[Fact]
	public void anotherTypeBurstsTheStackAndItsPiecesComeBack() {
		clear();
		lay(0, 3, 0);
		lay(0, 3, 0.3f);
		lay(1, -3, 0);
		play.point(3, 0);
		Engine.Frame();
		play.point(-3, 0);
		Engine.Frame();
		Assert.Equal((0, true), (rootsc.piecesQuantity, rootsc.emptyProt));
		Assert.Equal((1, 2), (Object.FindObjectsOfType<explosion>().Length, Object.FindObjectsOfType<particle>().Length));
		run(1);
		Assert.Equal(new[] { 0, 0, 1 }, pieces().Where(p => p.transform.position.y > -9).Select(p => p.pieceType).OrderBy(t => t));
	}

	[Fact]
	public void aFullStackWinsAndShowsTheScores() {
		win();
		// The total 68 is the earlier total of 0, plus the score of 9, plus the time bonus of 59.
		Assert.Equal(("Score:9", "Total score:68", "Time bonus:59", null), (text(canvas.winscore), text(canvas.wintotalscore), text(canvas.wintime), text(canvas.failscore)));
		Assert.Equal((9, 68, 59), (PlayerPrefs.GetInt("activeScore"), PlayerPrefs.GetInt("activeTotalScore"), PlayerPrefs.GetInt("activeTimeBonus")));
	}

	[Fact]
	public void theClockRunningOutFailsTheLevel() {
		clear();
		lay(0, 3, 0);
		play.point(3, 0);
		// 61 seconds outlasts the 60-second clock.
		run(61);
		Assert.False(rootsc.playing || rootsc.won);
		Assert.All(Object.FindObjectOfType<failPanel>().GetComponentsInChildren<Behaviour>(), b => Assert.True(b.enabled));
		// With one piece stacked and no time left, the score and the total are both 1.
		Assert.Equal(("Score:1", "Total score:1", null), (text(canvas.failscore), text(canvas.failtotalscore), text(canvas.winscore)));
	}

	[Fact]
	public void theHighScoreIsStoredAndLoadedLater() {
		win();
		// Made after the win, its Start runs on the next frame and should read the stored high
		// score.
		var later = new GameObject("highscore", typeof(highscore)).GetComponent<highscore>();
		Engine.Frame();
		Assert.Equal((68, 68), (PlayerPrefs.GetInt("highscore"), later.highscored));
	}

	[Fact]
	public void theBackgroundScrollsLeftAndLoops() {
		var background = Object.FindObjectOfType<menu_background>().transform;
		run(1);
		Assert.Equal(-1.02f, background.position.x, 2);
		run(18.5f);
		Assert.InRange(background.position.x, -1, 0);
	}
}
