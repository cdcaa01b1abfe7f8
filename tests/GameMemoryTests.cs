// The memory game through the player's GameMemory scene: pairs of cards by level, matched pairs go for 4 experience,
// unequal picks turn back, an empty board is dealt again; the happiness pick-up.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameMemoryTests
{
	/// <summary>
	/// Reads the live list on each access, so counts taken after a match see the cards already
	/// removed.
	/// </summary>
	static List<Card> cards { get { return GameMemory.instance.cards; } }

	/// <summary>
	/// Takes two cards from the first typeCard group; this needs a group of at least two, which the
	/// pairs-only theory below checks.
	/// </summary>
	static Card[] pair() { return cards.GroupBy(c => c.typeCard).First().Take(2).ToArray(); }

	/// <summary>
	/// First throws an InvalidOperationException if every card shares cards[0]'s type.
	/// </summary>
	static Card[] unequal() { return new[] { cards[0], cards.First(c => c.typeCard != cards[0].typeCard) }; }

	static string text(string name) { return Run.Find(name).GetComponent<Text>().text; }

	[Fact]
	public void MatchedPairGoesForFourExperienceSavedOnTheWayHome()
	{
		// Exp 8 plus the 4 for a pair gives the 12 that the later checks expect.
		using (Run r = new Run("GameMemory", 1, "Exp", 8))
		{
			r.Do("wait 0.5");
			Card[] p = pair();
			r.Do("tap " + p[0].name, "tap " + p[1].name);
			// Both matched cards must compare equal to null, and the level-1 board of 6 must drop
			// to 4.
			Assert.True(p[0] == null && p[1] == null);
			Assert.Equal(4, cards.Count);
			Assert.Equal("12/200", text("sl"));
			// 12 out of 200 is 0.06 on the experience bar.
			Assert.Equal(0.06f, Run.Find("exp").GetComponent<Image>().fillAmount, 3);
			// Opening the pause pop-up is already expected to have saved the 12.
			r.Do("tap pauseBtn");
			Assert.Equal(12, PlayerPrefs.GetInt("Exp"));
			r.Do("tap ResumeBtn", "tap homeBtn", "wait 1.1");
			Assert.Equal("Game", Application.loadedLevelName);
			Assert.Equal(12, PlayerPrefs.GetInt("Exp"));
		}
	}

	[Fact]
	public void HappyPickUpFallsAddsAQuarterToAtMostOneAndGoes()
	{
		using (Run r = new Run("GameMemory", 1, "HappinessValue", 0.5f))
		{
			// At 4.9 seconds there is no pick-up yet; half a second later it must exist and be
			// falling.
			r.Do("wait 4.9");
			Assert.Null(Run.Find("Happy25(Clone)"));
			r.Do("wait 0.5");
			float y = Run.Find("Happy25(Clone)").transform.position.y;
			r.Do("wait 0.3");
			Assert.True(Run.Find("Happy25(Clone)").transform.position.y < y);
			r.Do("tap Happy25(Clone)");
			// Tracing the numbers: 0.5 less one hundredth gives 0.49, and the quarter added brings
			// it to 0.74, which is saved and shown alike.
			Assert.Equal(0.74f, PlayerPrefs.GetFloat("HappinessValue"), 3);
			Assert.Equal(0.74f, Run.Find("happiness").GetComponent<Image>().fillAmount, 3);
			Assert.EndsWith("+25", Run.Find("Happy25(Clone)/txt").GetComponent<TextMesh>().text);
			r.Do("wait 5");
			Assert.Null(Run.Find("Happy25(Clone)"));
			// After 85 more seconds a new pick-up must have appeared.
			r.Do("wait 85");
			Assert.NotNull(Run.Find("Happy25(Clone)"));
		}
		using (Run r = new Run("GameMemory", 1, "HappinessValue", 0.85f))
		{
			// 0.85 plus a quarter would pass 1, so the saved value must stop at 1.
			r.Do("wait 5.5", "tap Happy25(Clone)");
			Assert.Equal(1f, PlayerPrefs.GetFloat("HappinessValue"));
		}
	}

	[Fact]
	public void UnequalPickAndTheSameCardAgainTurnBack()
	{
		using (Run r = new Run("GameMemory"))
		{
			r.Do("wait 0.5");
			Card[] u = unequal();
			// The back sprite name is kept so that both picks can be checked for turning back to
			// it.
			string back = u[0].GetComponent<SpriteRenderer>().sprite.name;
			r.Do("tap " + u[0].name);
			Assert.Equal("face" + u[0].typeCard, u[0].GetComponent<SpriteRenderer>().sprite.name);
			// No wait follows the second pick, so the unequal pair must turn back at once.
			r.Do("tap " + u[1].name);
			Assert.All(u, c => Assert.Equal(back, c.GetComponent<SpriteRenderer>().sprite.name));
			// Tapping the same card twice must not count as a pair; it turns back too.
			r.Do("tap " + u[1].name, "tap " + u[1].name);
			Assert.Equal(back, u[1].GetComponent<SpriteRenderer>().sprite.name);
			// neither pick is left over: a matching pair after them still goes
			Card[] p = pair();
			r.Do("tap " + p[0].name, "tap " + p[1].name);
			Assert.Equal(4, cards.Count);
			// The pair scores 4 from no saved experience.
			Assert.Equal("4/200", text("sl"));
		}
	}

	[Theory]
	[InlineData(1, 6)]
	[InlineData(7, 30)]
	public void BoardHoldsSixCardsALevelUpToThirtyInPairsOnly(int level, int count)
	{
		using (Run r = new Run("GameMemory", 1, "LvlCharacter", level))
		{
			r.Do("wait 0.5");
			Assert.Equal(count, cards.Count);
			Assert.All(cards.GroupBy(c => c.typeCard), g => Assert.Equal(0, g.Count() % 2));
			Assert.Equal(count, cards.Select(c => c.transform.position).Distinct().Count());
		}
	}

	[Fact]
	public void LevelUpAddsDiamondsAndTheEmptyBoardIsDealtBigger()
	{
		// The three pairs clear all six level-1 cards.
		using (Run r = new Run("GameMemory", 1, "Exp", 196, "Diamonds", 5))
		{
			r.Do("wait 0.5");
			Assert.Equal("196/200", text("sl"));
			for (int i = 0; i < 3; i++)
			{
				Card[] p = pair();
				r.Do("tap " + p[0].name, "tap " + p[1].name);
			}
			// This short wait gives the emptied board time to be dealt again before the checks.
			r.Do("wait 0.1");
			Assert.Equal("Level 2", text("lvlTxt"));
			Assert.Equal(2, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(7, PlayerPrefs.GetInt("Diamonds"));
			// 196 plus 12 gives 208; passing 200 leaves 8 of the next 300. The diamonds go from 5
			// to 7 on reaching level 2, and the new board is 12 cards.
			Assert.Equal("8/300", text("sl"));
			Assert.Equal(12, cards.Count);
		}
		// a large saved experience and a large gain climb one level for each threshold that they pass
		using (Run r = new Run("GameMemory", 1, "Exp", 450))
		{
			r.Do("wait 0.5");
			// The expected numbers fit a rise of 100 in each threshold and a gain of n diamonds on
			// reaching level n. 450 less 200 gives 250/300 at level 2, worth 2 diamonds.
			Assert.Equal("250/300", text("sl"));
			Assert.Equal(2, PlayerPrefs.GetInt("Diamonds"));
			// 696 plus 4 gives 700; less 300 leaves 400, and less 400 leaves 0/500 at level 4. The
			// diamonds are 2, 3 and 4, for 9.
			GameMemory.instance.score = 696;
			Card[] p = pair();
			r.Do("tap " + p[0].name, "tap " + p[1].name);
			Assert.Equal("Level 4", text("lvlTxt"));
			Assert.Equal("0/500", text("sl"));
			Assert.Equal(9, PlayerPrefs.GetInt("Diamonds"));
		}
	}
}
