// The start, menu, settings, level select and sound toggles through the player's Boot, dummy, Menu, Settings and
// Levels scenes, then the rules under them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootKeepsTopPanelAndLoadsMenu()
	{
		using (Run r = new Run("Boot"))
		{
			// TopPanel must still exist after Boot has loaded Menu.
			r.Do("wait 0.5");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.NotNull(Run.Find("TopPanel"));
		}
	}

	// Ads: banner and interstitial at start, the interstitial shown once loaded, and requested again later.
	[Fact]
	public void AdsAreRequestedShownAndRequestedAgain()
	{
		using (Run r = new Run("Boot"))
		{
			// The banner line is checked before any command runs, so it must be printed while the
			// Run is being built.
			Assert.Contains(r.output, l => l.StartsWith("[ad] banner") && l.Contains("loaded"));
			r.Do("wait 5");
			Assert.Single(r.output, l => l.StartsWith("[ad] interstitial") && l.EndsWith("shows"));
			// the next one fails to load (no ad unit), is requested again and shown
			FieldInfo unit = typeof(GoogleMobileAdsDemoScript).GetField("INTERSTITIAL_ID", BindingFlags.NonPublic | BindingFlags.Instance);
			GoogleMobileAdsDemoScript ads = Object.FindObjectOfType<GoogleMobileAdsDemoScript>();
			unit.SetValue(ads, "");
			// With the unit empty, the next load within 700 seconds must fail with "no ad unit".
			r.Do("wait 700");
			Assert.Contains("[ad] interstitial failed to load: no ad unit", r.output);
			unit.SetValue(ads, "unexpected_platform");
			r.Do("wait 15");
			// With a unit set again, a second load and show must follow within 15 seconds, for two
			// of each.
			Assert.Equal(2, r.output.Count(l => l.StartsWith("[ad] interstitial") && l.Contains("loaded")));
			Assert.Equal(2, r.output.Count(l => l.StartsWith("[ad] interstitial") && l.EndsWith("shows")));
		}
	}

	[Fact]
	public void DummyLoadsTheSavedSceneOnceThenMenu()
	{
		using (Run r = new Run("dummy", 1, "LoadScene", "Settings"))
		{
			r.Do("wait 0.5");
			Assert.Equal("Settings", Application.loadedLevelName);
			// The saved scene must be loaded once and its key deleted, so the next dummy start
			// goes to Menu.
			Assert.False(PlayerPrefs.HasKey("LoadScene"));
		}
		using (Run r = new Run("dummy"))
		{
			r.Do("wait 0.5");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void MenuSlidesSettingsMutesSoundAndQuitsOnBack()
	{
		using (Run r = new Run("Menu"))
		{
			r.Do("wait 0.5");
			float hidden = Run.Find("Panel").transform.position.y;
			r.Do("tap SettingsBtn", "wait 1");
			// Panel2 is the fixed reference. Hidden, Panel sits 18 below it; open, it sits 4
			// below, a rise of 14.
			Assert.Equal(Run.Find("Panel2").transform.position.y - 4, Run.Find("Panel").transform.position.y, 2);
			Assert.Equal(Run.Find("Panel2").transform.position.y - 18, hidden, 2);
			r.Do("tap SoundBtn");
			Assert.DoesNotContain(r.Do("tap SettingsBtn"), l => l.StartsWith("[sound]"));
			Assert.Equal(0.5f, Run.Find("SoundBtn").GetComponent<SpriteRenderer>().color.a);
			// Dragging the slider to (1, -7) sets music to 0.5, both the saved value and the Music
			// source's volume.
			r.Do("drag MusicSlider 1 -7");
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"), 2);
			Assert.Equal(0.5f, Run.Find("Music").GetComponent<AudioSource>().volume, 2);
			// Escape prints [quit] but the run goes on, so PlayBtn can still load Game.
			Assert.Contains("[quit]", r.Do("key Escape"));
			r.Do("tap PlayBtn", "wait 1.5");
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void VolumesComeBackOnTheNextStart()
	{
		using (Run r = new Run("Settings"))
		{
			r.Do("wait 0.5", "tap MusicBtn", "tap SoundBtn");
			// A second Player on the same prefs file starts Menu, so the muted volumes are read
			// back from the saved file.
			new Player(r.prefs, 1).Start("Menu");
			r.Do("wait 0.5");
			Assert.Equal(0, MMusic.volume);
			Assert.Equal(0.5f, Run.Find("MusicBtn").GetComponent<SpriteRenderer>().color.a);
			Assert.DoesNotContain(r.Do("tap PlayBtn"), l => l.StartsWith("[sound]"));
		}
	}

	[Fact]
	public void SettingsShowsTitleAndGoesBackToMenu()
	{
		using (Run r = new Run("Settings"))
		{
			r.Do("wait 0.5");
			Assert.Equal(Localization.getText("setting"), Run.Find("Title").GetComponent<TextMesh>().text);
			r.Do("tap BackBtn", "wait 0.1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void LevelsPlayableUpToMaxLevelTileLoadsGameWithItsLevel()
	{
		// maxLevel 3 makes tiles 1 to 3 playable. Tile 4 saves 2 stars but is locked, so the star
		// counts are 3, 2, 1 from levels 0 to 2: star1 on three tiles, star2 on two and star3 on
		// one.
		using (Run r = new Run("Levels", 1, "maxLevel", 3, "level0", 3, "level1", 2, "level2", 1, "level3", 2))
		{
			r.Do("wait 0.5");
			GameObject[] tiles = Engine.sceneObjects.Where(g => g.name == "tile(Clone)").ToArray();
			Assert.Equal(16, tiles.Length);
			Assert.Equal(new[] { "1", "2", "3", "4" }, tiles.Take(4).Select(t => t.GetComponentInChildren<TextMesh>().text));
			Assert.Equal(new[] { true, true, true, false }, tiles.Take(4).Select(t => t.GetComponent<MButton>().enable));
			Assert.Equal(new[] { 3, 2, 1 }, new[] { 1, 2, 3 }.Select(s => tiles.Count(t => t.transform.Find("star" + s).gameObject.activeSelf)));
			// The locked fourth tile must print nothing in brackets.
			Assert.DoesNotContain(r.Do("tap tile(Clone)#4", "wait 0.1"), l => l.StartsWith("["));
			r.Do("tap tile(Clone)#2", "wait 0.1");
			Assert.Equal("Game", Application.loadedLevelName);
			// The second tile starts level 1, so tile numbers count from zero.
			Assert.Equal(1, MApplication.instance.currentLevel);
		}
	}

	[Fact]
	public void LevelsResumeStartsLevelZeroAndBackGoesToMenu()
	{
		using (Run r = new Run("Levels"))
		{
			r.Do("wait 0.5");
			// The current level is set to 5 so the test can tell that Resume resets it to 0.
			MApplication.instance.currentLevel = 5;
			r.Do("tap ResumeBtn", "wait 0.1");
			Assert.Equal(0, MApplication.instance.currentLevel);
			Assert.Equal("Game", Application.loadedLevelName);
		}
		using (Run r = new Run("Levels"))
		{
			r.Do("wait 0.5", "key Escape", "wait 0.1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	// MScene runs InitGui once where the script hides its Start (Menu).
	[Fact]
	public void InitGuiRunsOnce()
	{
		using (Run r = new Run("Menu"))
		{
			// Over 11 seconds of Menu, exactly one line mentioning Menu.FindObj may be printed.
			Assert.Single(r.Do("wait 11"), l => l.Contains("Menu.FindObj"));
		}
	}

	[Fact]
	public void LevelsResizeRealignsTiles()
	{
		using (Run r = new Run("Levels"))
		{
			r.Do("wait 0.5");
			Object.FindObjectOfType<Levels>().resize(5);
			// After resize(5), the first tile must sit one eighth of the game area's width in from
			// its left edge.
			Assert.Equal(MApplication.instance.worldGameArea.x + MApplication.instance.worldGameArea.width / 8, Run.Find("tile(Clone)").transform.position.x, 2);
		}
	}
}
