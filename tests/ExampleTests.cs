// More games, the UI pieces and the side-scroller pieces through the player's MoreGames and Example scenes, then
// the rules under them: the carousel's wrap, alignment padding, looping pieces that jump only out of view.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a scene with Run and drives it with command strings through Do, which returns
/// the lines printed meanwhile; Run.Find gives null for a missing name.
/// </summary>
public class ExampleTests
{
	// HTTP goes to the promotion server's port through the http_proxy setting, read once at the first request.
	static readonly int port = FreePort();

	/// <summary>
	/// Field initialisers run before a static constructor's body, so port is already chosen here;
	/// the constructor runs before the first instance, and xUnit makes one per test.
	/// </summary>
	static ExampleTests() { Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port); }

	/// <summary>
	/// Binding to port 0 lets the system choose an unused loopback port; the number is read back
	/// and the listener stopped so the Python server can take it.
	/// </summary>
	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int p = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return p;
	}

	/// <summary>
	/// Dereferences Run.Find's result, so a name that finds nothing throws NullReferenceException
	/// rather than failing an assertion.
	/// </summary>
	static Vector3 At(string name) { return Run.Find(name).transform.position; }

	[Fact]
	public void MoreGamesListsTheOtherAppsOpensOneAndCloses()
	{
		// Walks up from the output folder until stubs/promo-server/server.py is found; if it never
		// is, GetDirectoryName yields null at the root and Path.Combine throws.
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "stubs/promo-server/server.py"))) dir = Path.GetDirectoryName(dir);
		// The port goes to the server as its argument; standard output is redirected so its first
		// line can be read below.
		ProcessStartInfo start = new ProcessStartInfo("python3", "server.py " + port) { WorkingDirectory = Path.Combine(dir, "stubs/promo-server"), RedirectStandardOutput = true, RedirectStandardError = true };
		using (Process server = Process.Start(start))
		{
			try
			{
				// ReadLine blocks until the server prints, so the scene's request is not made
				// before the server listens.
				Assert.StartsWith("serving on", server.StandardOutput.ReadLine());
				using (Run r = new Run("MoreGames"))
				{
					List<string> printed = r.Do("wait 0.5");
					Assert.Contains("[gui] button Frog Jump", printed);
					Assert.Contains("[gui] button Colour Quiz", printed);
					Assert.DoesNotContain(printed, l => l.Contains("Pony Pet"));
					Assert.Contains(printed, l => l.StartsWith("[gui] texture frogjump.png"));
					Assert.Contains(printed, l => l.StartsWith("[gui] texture colourquiz.png"));
					// Tapping a button by its label reaches Application.OpenURL, whose stub prints
					// the [url] line that Do returns.
					Assert.Contains("[url] https://apps.example/colourquiz", r.Do("tap Colour Quiz"));
					Assert.Contains("[gui] nothing", r.Do("key Escape", "wait 0.1"));
					Assert.Null(Run.Find("MoreGames"));
				}
			}
			finally { server.Kill(); }
		}
	}

	[Fact]
	public void MoreGamesWarnsWhenTheServerIsDown()
	{
		using (Run r = new Run("MoreGames"))
		{
			r.Do("wait 0.5");
			// With nothing on the port, the refusal reaches the scene as the request's error;
			// r.output holds every line printed since the run began.
			Assert.Contains(r.output, l => l.Contains("Warning: can't post: Connection refused"));
		}
	}

	[Fact]
	public void UiPiecesRun()
	{
		using (Run r = new Run("Example"))
		{
			Assert.Equal(new[] { "back1", "back2", "6" }, r.output.SkipWhile(l => l != "back1").Take(3));
			Assert.Equal(3, Run.Find("sorted").GetComponent<Renderer>().sortingOrder);
			Assert.Equal("main", Run.Find("upper").GetComponent<Renderer>().sortingLayerName);
			// type fills the keyboard that the tap opened and marks it done; the extra 0.1 s lets
			// the scene read it and set both texts.
			r.Do("tap keyboard", "type hello", "wait 0.1");
			Assert.Equal("hello", Run.Find("colorTxt").GetComponent<TextMesh>().text);
			Assert.Equal("hello", Run.Find("colorTxt_shadow").GetComponent<TextMesh>().text);
			Assert.Equal(new Vector3(0.02f, 2.98f), At("colorTxt_shadow"));
			// Right after the tap these two objects are gone, and half a second later they are
			// back.
			r.Do("tap photoBtn");
			Assert.Null(Run.Find("alignTop"));
			Assert.Null(Run.Find("ScreenshotManagerLabel"));
			r.Do("wait 0.5");
			Assert.NotNull(Run.Find("alignTop"));
			Assert.NotNull(Run.Find("ScreenshotManagerLabel"));
			Assert.Equal("frame4", Run.Find("animOnce").GetComponent<SpriteRenderer>().sprite.name);
			Assert.False(Run.Find("animOnce").GetComponent<MAnimatedSprite>().playing);
			MAnimatedSprite anim = Run.Find("animOnce").GetComponent<MAnimatedSprite>();
			anim.play(1, 4, true);
			r.Do("wait 0.2");
			anim.play(1, 4, true);
			Run.Find("TileScript").GetComponent<TileScript>().row = 1;
			r.Do("wait 0.1");
			Assert.Equal("frame2", anim.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(0, Run.Find("TileScript").GetComponent<Renderer>().sortingOrder);
			Vector3 a = At("cubeA"), s = At("seqTarget"), b = At("back1");
			r.Do("wait 4.5");
			Assert.True(Run.Find("animLoop").GetComponent<MAnimatedSprite>().playing);
			Assert.NotEqual(b, At("back1"));
			Assert.NotEqual(a, At("cubeA"));
			Assert.NotEqual(s, At("seqTarget"));
			Assert.Equal(new Vector3(0, 0.5f), At("panel"));
			Assert.Equal("30.0 // 30.00", Run.Find("fpsText").GetComponent<Text>().text);
			Assert.Null(Run.Find("bomb"));
			Assert.NotNull(Run.Find("49block"));
		}
	}

	[Fact]
	public void CarouselTurnsOnEveryTapAndSwipeAndWrapsAtBothEnds()
	{
		using (Run r = new Run("Example"))
		{
			r.Do("wait 0.1");
			DragScroller d = Run.Find("carousel").GetComponent<DragScroller>();
			// current_item_number runs from 1 to 5 and starts at 1 here, so one left turn wraps to
			// 5.
			r.Do("tap leftArrow", "wait 0.6");
			Assert.Equal(5, d.current_item_number);
			// Two right turns: 5 wraps to 1, then 2.
			r.Do("tap rightArrow", "wait 0.6", "tap rightArrow", "wait 0.6");
			Assert.Equal(2, d.current_item_number);
			Vector3 first = At("card(Clone)#1");
			// A drag toward negative x steps back to 1, and clone #2 now stands where clone #1
			// stood.
			r.Do("drag carousel -2 1.5", "wait 0.6");
			Assert.Equal(1, d.current_item_number);
			Assert.Equal(first, At("card(Clone)#2"));
			// The opposite drag gives 2, three right turns give 5, and one more wraps to 1.
			r.Do("drag carousel 2 1.5", "wait 0.6", "tap rightArrow", "wait 0.6", "tap rightArrow", "wait 0.6", "tap rightArrow", "wait 0.6");
			Assert.Equal(5, d.current_item_number);
			r.Do("tap rightArrow", "wait 0.6");
			Assert.Equal(1, d.current_item_number);
		}
	}

	[Fact]
	public void AlignmentPaddingIsInHundredthsOrUnits()
	{
		using (Run r = new Run("Example"))
		{
			r.Do("wait 0.1");
			// x starts from the view's left edge, -3, and moves in by two half-units; alignRight
			// mirrors it from 3.
			Assert.Equal(new Vector3(-3 + 0.5f + 0.5f, 1), At("alignLeft"));
			Assert.Equal(new Vector3(3 - 0.5f - 0.5f, 1), At("alignRight"));
			Assert.Equal(new Vector3(-1, 3.5f), At("alignTop"));
			Assert.Equal(new Vector3(2.5f, -3.5f), At("alignBottom"));
			Run.Find("alignLeft").GetComponent<MUIComponent>().setAligment(MUIComponent.AligmentType.RIGHT);
			Assert.Equal(new Vector3(2.5f, 1), At("alignLeft"));
		}
	}

	[Fact]
	public void SideScrollerPiecesRun()
	{
		using (Run r = new Run("Example"))
		{
			List<string> printed = r.output;
			Assert.Equal(new Vector3(-1.5f, -2), At("frog"));
			Assert.Contains("[sound] hittestbot hittestbot volume 1", printed);
			Assert.Contains("[sound] saw saw volume 1", printed);
			Assert.Contains("elem_shade", printed);
			Transform spawn = Run.Find("column").transform.GetChild(0);
			// The spawned child is either low and upright or high and flipped in y, so either
			// placement passes.
			Assert.True(Mathf.Abs(spawn.position.y + 2.6f) < 1e-4f && spawn.localScale.y == 1 || Mathf.Abs(spawn.position.y - 4.6f) < 1e-4f && spawn.localScale.y == -1);
			float turn = Run.Find("hand").transform.eulerAngles.z;
			// the first bonus that the frog meets kicks it up and spins it: bonusf1 (bonus2's sound) clockwise
			string kick = null;
			// Up to 300 steps of 0.03 s wait for a bonus sound; if none comes, kick stays null and
			// the check on its name throws.
			for (int i = 0; i < 300 && kick == null; i++) kick = r.Do("wait 0.03").FirstOrDefault(l => l.StartsWith("[sound] bonus"));
			r.Do("wait 0.03");
			Rigidbody2D body = Run.Find("frog").GetComponent<Rigidbody2D>();
			Assert.True(body.velocity.y > 1);
			Assert.Equal(kick.StartsWith("[sound] bonus2") ? -1 : 1, Math.Sign(body.angularVelocity));
			Assert.NotEqual(turn, Run.Find("hand").transform.eulerAngles.z);
			r.Do("wait 2");
			Assert.NotNull(Run.Find("elem_f1"));
			Assert.NotNull(Run.Find("bonusf2"));
			// While paused, sky1 and f1 keep their x for a whole second; after resuming, sky1
			// moves again.
			r.Do("tap PauseBtn", "wait 0.1");
			float sky = At("sky1").x, f1 = At("f1").x;
			r.Do("wait 1");
			Assert.Equal(sky, At("sky1").x);
			Assert.Equal(f1, At("f1").x);
			r.Do("tap ResumeBtn", "wait 0.5");
			Assert.NotEqual(sky, At("sky1").x);
			// Thirty taps each way end near 1.8 and then back near 4, with a band to allow for
			// float sums.
			r.Do(Enumerable.Repeat("tap CamAdd", 30).ToArray());
			Assert.InRange(Camera.main.orthographicSize, 1.75f, 1.85f);
			r.Do(Enumerable.Repeat("tap CamRem", 30).ToArray());
			Assert.InRange(Camera.main.orthographicSize, 3.95f, 4.05f);
			r.Do("drag elem_shade 0 -2.75");
			Assert.Equal(new Vector3(-1.5f, 0, -10), At("Main Camera"));
			r.Do("drag elem_shade 9 -2.75");
			Assert.Equal(new Vector3(-7, 0, -10), At("Main Camera"));
			r.Do("tap swapBtn");
			Assert.Equal("shape2", Run.Find("shape").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(new Vector3(2, 1), Run.Find("shape").GetComponent<PolygonCollider2D>().bounds.size);
		}
	}

	[Fact]
	public void LoopingPiecesJumpBehindTheLastOnlyOutOfViewAndTheSkyNeedsTheFrog()
	{
		using (Run r = new Run("Example"))
		{
			// laid end to end from the view's left edge (-3 + 8 / 2), then moved 3 frames at 2 a second
			Assert.Equal(1 - 0.2f, At("sky1").x, 3);
			Assert.Equal(8, At("sky2").x - At("sky1").x, 3);
			// a piece (8 wide) that a frame's move takes out of view (right edge past -3) jumps behind the other at once
			string[] names = { "f1", "f2", "sky1", "sky2" };
			float[] step = { 3 / 30f, 3 / 30f, 2 / 30f, 2 / 30f };
			int jumps = 0;
			// Each wait 0.03 counts as one frame, since step holds a single frame's move; 300 of
			// them come to about ten seconds.
			for (int i = 0; i < 300; i++)
			{
				float[] x = names.Select(n => At(n).x).ToArray();
				r.Do("wait 0.03");
				for (int k = 0; k < 4; k++)
					if (At(names[k]).x > x[k])
					{
						jumps++;
						// The piece's right edge (centre plus 4), after the frame's move, must
						// already be at or left of -3.
						Assert.True(x[k] - step[k] + 4 <= -3 + 1e-3f);
						// k ^ 1 pairs f1 with f2 and sky1 with sky2.
						Assert.Equal(At(names[k ^ 1]).x + 8, At(names[k]).x, 3);
					}
					else Assert.True(At(names[k]).x + 4 > -3 - 1e-3f);
			}
			Assert.Equal(5, jumps);
			UnityEngine.Object.Destroy(Run.Find("frog"));
			r.Do("wait 0.1");
			float sky = At("sky1").x, f1 = At("f1").x;
			r.Do("wait 0.5");
			Assert.Equal(sky, At("sky1").x);
			Assert.NotEqual(f1, At("f1").x);
		}
	}
}
