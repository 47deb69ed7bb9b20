using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The game from its start (example/), with a saves folder of its own, played with the start's commands.</summary>
public sealed class Game : IDisposable
{
	/// <summary>
	/// Captured once, before any game redirects the console, so Dispose can put the real writer
	/// back.
	/// </summary>
	static readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// Each game gets a fresh folder, so saves never carry over from one test to the next.
	/// </summary>
	public readonly string saves = Path.Combine (Path.GetTempPath (), "cricket-test-" + Guid.NewGuid ().ToString ("N"));
	public Scene scene;

	public Game (int seed = 1)
	{
		// This is set before the first launch, so the scene loads its saves from this folder and
		// writes them here.
		Application.persistentDataPath = saves;
		Console.SetOut (output);
		launch (seed);
	}

	public GameManager manager {
		get { return scene.gameManager; }
	}

	/// <summary>Starts the game again, as the next launch, with the same saves.</summary>
	public void launch (int seed = 1)
	{
		// The random state is seeded before the scene is built, so the same seed repeats the same
		// opponents, targets and scores.
		UnityEngine.Random.InitState (seed);
		scene = new Scene ();
	}

	public T part<T> ()
	{
		return scene.find<T> (false) [0];
	}

	/// <summary>Plays the commands and returns what the game printed meanwhile.</summary>
	public string play (params string[] commands)
	{
		// Only text printed after this point is returned; earlier output stays in the buffer.
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands) {
			scene.run (command);
		}
		return output.GetStringBuilder ().ToString (start, output.GetStringBuilder ().Length - start);
	}

	/// <summary>What show prints for the Text at the path, or null where none is shown.</summary>
	public string text (string path)
	{
		// The show command prints one "path: text" line per visible Text. The trailing '\r' is cut
		// so lines compare the same under CRLF.
		string line = play ("show").Split ('\n').FirstOrDefault (l => l.StartsWith (path + ": "));
		return line == null ? null : line.Substring (path.Length + 2).TrimEnd ('\r');
	}

	/// <summary>The buttons that show says can be clicked now.</summary>
	public string[] buttons ()
	{
		// The last "Buttons:" line is the one for the current state. Substring(9) skips "Buttons:
		// ", and this throws if show prints no such line.
		string line = play ("show").Split ('\n').Last (l => l.StartsWith ("Buttons:"));
		return line.Substring (9).TrimEnd ('\r').Split (", ", StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>Runs frames until done, two minutes of game time at most.</summary>
	public void waitFor (Func<bool> done)
	{
		// 7200 frames of 0.0167 s come to about 120 s of game time.
		for (int i = 0; i < 7200 && !done (); i++) {
			scene.run ("wait 0.0167");
		}
		// Fails the test if the condition never held within the limit.
		Assert.True (done ());
	}

	/// <summary>Bats one ball as it comes: taps that many seconds after the perfect moment, or not at all (null); waits until the ball has ended and returns what was printed.</summary>
	public string bat (float? tapAt)
	{
		int start = output.GetStringBuilder ().Length;
		GameManager.TeamStatus before = manager.userTeamStatus;
		waitFor (() => manager.getGameState () == GameManager.GameState.GAME_STATE_UPDDATE_BOWLING_BALL && manager.ball.enabled);
		if (tapAt != null) {
			// The tap fires once the ball's clock reaches the batsman's perfect moment plus tapAt.
			// The 0.005 s slack lets a frame that lands just short of that moment still count.
			waitFor (() => manager.ball.getUpdateTime () >= manager.ballReachTimeToBatsman - manager.batsman.getPerfectTime () + tapAt - 0.005f);
			play ("tap");
		}
		// The ball has ended once the ball count has moved and the flip boards have gone.
		waitFor (() => manager.userTeamStatus.ballsPlayed != before.ballsPlayed && !manager._flipBoards.gameObject.activeSelf);
		return output.GetStringBuilder ().ToString (start, output.GetStringBuilder ().Length - start);
	}

	/// <summary>From the main menu: a quick match, its info counted up and continued.</summary>
	public void startQuickMatch ()
	{
		play ("click Start");
		waitFor (() => part<HudLayer> ().tapToContinue.activeInHierarchy);
		play ("click Continue");
	}

	/// <summary>From the main menu: an IPL match of the default team, its info continued, the first two batsmen picked.</summary>
	public void startIplMatch ()
	{
		play ("click IPL", "click Play");
		waitFor (() => part<HudLayer> ().tapToContinue.activeInHierarchy);
		// Batsman1 is taken with the first Select, and Batsman2 is then picked as the second
		// opener.
		play ("click Continue", "click Select", "click Batsman2", "click Select");
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		Directory.Delete (saves, true);
	}
}
