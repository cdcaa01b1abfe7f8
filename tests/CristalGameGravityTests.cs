// The gravity crystals game: the grid falls into place, a swipe swaps neighbours, three of a type in a line score
// count × bonus and fall in anew, level-up carries the rest over.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CristalGameGravityTests
{
	static CristalGameGravity game { get { return CristalGameGravity.instance; } }

	/// <summary>The gem at column c, row r (rows from the floor up), from its place in the field.</summary>
	static Gem at(int c, int r) { return game.gems.Single(g => g.XCoord == c && g.YCoord == r - 2); }

	/// <summary>Starts the game, lets the grid settle, then lays out types with no line of three.</summary>
	static Run settled()
	{
		Run run = new Run("CristalGameGravity", 1);
		run.Do("wait 0.1", "tap startBtn", "wait 8");
		foreach (Gem g in game.gems) g.typeGem = (g.XCoord + 2 * (g.YCoord + 2)) % 5;
		run.Do("wait 0.2");
		return run;
	}

	[Fact]
	public void SwipeSwapsNeighboursAndScoresTheLine()
	{
		using (Run run = settled())
		{
			Assert.All(game.gems, g => Assert.Equal(0f, g.GetComponent<Rigidbody2D>().velocity.y));
			Assert.Equal(4, at(2, 2).Neighbors.Count);
			Assert.Equal(3, at(0, 2).Neighbors.Count);
			at(0, 0).typeGem = at(1, 0).typeGem = at(2, 1).typeGem = 9;
			Gem down = at(2, 1), up = at(2, 0);
			game.BonusCount = 3;
			int score = game.score;
			Vector3 from = down.transform.position;

			List<string> printed = run.Do("drag " + down.name + " " + from.x + " " + (from.y - 1.5f), "wait 0.6");

			Assert.Contains("[sound] moveSnd moveSnd volume 1", printed);
			Assert.Equal(3, printed.Count(l => l.StartsWith("[sound] dieSnd")));
			Assert.Equal(score + 3 * 3, game.score);
			Assert.Equal(4, game.BonusCount);
			Assert.Equal(game.score + "/200", Run.Find("sl").GetComponent<UnityEngine.UI.Text>().text);
			// up went to down's place, and falls back as the matched row rises
			Assert.InRange(up.transform.position.y, from.y - 0.9f, from.y + 0.01f);
			Assert.True(down.transform.position.y > 10);
			run.Do("tap pauseBtn");
			Assert.Equal(game.score, PlayerPrefs.GetInt("Exp"));
		}
	}

	[Fact]
	public void NoSwapFromAPlainTapNorWhileGemsFall()
	{
		using (Run run = new Run("CristalGameGravity", 1))
		{
			run.Do("wait 0.1", "tap startBtn", "wait 0.1");
			Gem g = game.gems[0];
			List<string> printed = run.Do("drag " + g.name + " " + (g.transform.position.x + 1.5f) + " 0");
			Assert.False(game.CanSwap);
			Assert.DoesNotContain(printed, l => l.Contains("moveSnd"));
		}
		using (Run run = settled())
		{
			Vector3[] before = game.gems.Select(g => g.transform.position).ToArray();
			List<string> printed = run.Do("tap " + at(1, 1).name, "wait 1");
			Assert.DoesNotContain(printed, l => l.Contains("moveSnd"));
			Assert.Null(game.LastGem);
			Assert.Equal(before, game.gems.Select(g => g.transform.position).ToArray());
		}
	}

	[Fact]
	public void ThreeInALineMatchTwoDoNotAndLevelUpCarriesOver()
	{
		using (Run run = settled())
		{
			game.score = 195;
			game.BonusCount = 3;
			at(3, 5).typeGem = at(3, 4).typeGem = 9;
			run.Do("wait 0.5");
			Assert.Equal(195, game.score);
			Assert.False(game.isMatched);

			at(3, 3).typeGem = 9;
			List<string> printed = run.Do("wait 0.1");

			Assert.Contains("[sound] lvlUpSnd lvlUpSnd volume 1", printed);
			Assert.Equal(195 + 3 * 3 - 200, game.score);
			Assert.Equal(2, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(2, PlayerPrefs.GetInt("Diamonds"));
			Assert.Equal("Level 2", Run.Find("lvlTxt").GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal("4/300", Run.Find("sl").GetComponent<UnityEngine.UI.Text>().text);
		}
	}
}
