// The crystals scene through the player's GameCristals scene, then the rules under it: the sound buttons and the detonator.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameCristalsTests
{
	/// <summary>
	/// Reads the fill amount of the named object's Image, so a missing object throws here rather
	/// than failing an assertion.
	/// </summary>
	static float Fill(string name) { return Run.Find(name).GetComponent<Image>().fillAmount; }

	[Fact]
	public void MoodFallsPickUpCheersBlocksSelectAndQuizSavesExperience()
	{
		// Exp 7 and HappinessValue 0.5 are saved before the scene starts, so the later checks can
		// follow them from known values.
		using (Run r = new Run("GameCristals", 1, "Exp", 7, "HappinessValue", 0.5f))
		{
			r.Do("wait 3");
			// Three seconds in, each bar is expected to have lost one hundredth: hunger from its
			// start to 0.99, happiness from 0.5 to 0.49.
			Assert.Equal(0.99f, Fill("hunger"), 3);
			Assert.Equal(0.49f, Fill("happiness"), 3);
			Assert.Null(Run.Find("happy(Clone)"));
			// The first tap is expected to shrink block00 to half scale as the selection, and the
			// second to make block30 the static Block.moveTo target.
			r.Do("tap block00", "tap block30");
			Assert.Equal(0.5f, Run.Find("block00").transform.localScale.x, 3);
			Assert.Same(Run.Find("block30").transform, Block.moveTo);
			r.Do("wait 3");
			// The pick-up's height is taken here and again half a second later, so a falling
			// pick-up gives a smaller second value.
			float y = Run.Find("happy(Clone)").transform.position.y;
			r.Do("wait 0.5");
			Assert.True(Run.Find("happy(Clone)").transform.position.y < y);
			r.Do("tap happy(Clone)");
			Assert.Equal("Happiness +25", Run.Find("happy(Clone)").GetComponentInChildren<TextMesh>().text);
			// 0.49 before the tap plus the 0.25 shown in the label gives 0.74.
			Assert.Equal(0.74f, Fill("happiness"), 3);
			r.Do("wait 15");
			// After 15 more seconds, each bar is one more hundredth down: 0.99 to 0.98 and 0.74 to
			// 0.73.
			Assert.Equal(0.98f, Fill("hunger"), 3);
			Assert.Equal(0.73f, Fill("happiness"), 3);
			r.Do("tap ynGame", "wait 1.5");
			Assert.Equal("YesNoGame", Application.loadedLevelName);
			// Leaving for the quiz must not change the saved experience, which is still the 7
			// given at start.
			Assert.Equal(7, PlayerPrefs.GetInt("Exp"));
		}
	}

	[Fact]
	public void SoundButtonsToggleOnlyWhileTheMenuIsOpen()
	{
		using (Run r = new Run("GameCristals"))
		{
			r.Do("wait 1.5");
			// Before the menu opens, neither tap may print a sound line, and both volumes must
			// stay at 1.
			Assert.DoesNotContain(r.Do("tap soundBtn", "tap musicBtn"), l => l.StartsWith("[sound]"));
			Assert.Equal(1f, MSound.volume);
			Assert.Equal(1f, MMusic.volume);
			// The closed menu's button height is kept so the later taps can compare the open and
			// shut positions against it.
			float shut = Run.Find("soundBtn").transform.position.y;
			r.Do("tap menu", "wait 1.2", "tap soundBtn");
			// With the menu open, the button must sit more than 5 units below its shut height; the
			// sound tap then mutes and dims it to half alpha.
			Assert.True(Run.Find("soundBtn").transform.position.y < shut - 5);
			Assert.Equal(0f, MSound.volume);
			Assert.Equal(0.5f, Run.Find("soundBtn").GetComponent<Image>().color.a);
			r.Do("tap menu", "wait 1.2", "tap musicBtn");
			// Tapping the menu again brings the button back to the saved height, and a music tap
			// while it is shut leaves music at 1.
			Assert.Equal(shut, Run.Find("soundBtn").transform.position.y, 3);
			Assert.Equal(1f, MMusic.volume);
		}
	}

	[Fact]
	public void DetonatorClearsItsNeighboursAndNoOthers()
	{
		using (Run r = new Run("GameCristals"))
		{
			r.Do("wait 3", "tap block11", "wait 0.1");
			// Remaining block names are sorted before the comparison, so the check holds whatever
			// order FindObjectsOfType returns them in.
			string[] left = Object.FindObjectsOfType<Block>().Select(b => b.name).OrderBy(n => n).ToArray();
			// An exact match fails if any other block survives or if one of these four was
			// cleared.
			Assert.Equal(new[] { "block11", "block30", "block31", "block32" }, left);
		}
	}

	// addScore has no caller in the game: a level passed is counted once, and the rest carries over
	[Fact]
	public void ScorePastTheMaximumLevelsUpOnce()
	{
		using (Run r = new Run("GameCristals"))
		{
			// The wait lets the scene start before the test reaches into GameCristal.instance.
			r.Do("wait 0.5");
			GameCristal.instance.score = 105;
			GameCristal.instance.addScore();
			GameCristal.instance.addScore();
			Assert.Equal(2, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(2, PlayerPrefs.GetInt("Diamonds"));
			// The text label is expected to show the 5 left over, out of 10000.
			Assert.Equal("5/10000", Run.Find("sl").GetComponent<Text>().text);
		}
	}
}
