// The yes/no colour quiz (YesNoGame, circleGame, TapScript) through the player's scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class YesNoGameTests
{
	/// <summary>
	/// Looked up again on every access, so each read sees the component in the scene as it is at
	/// that moment.
	/// </summary>
	static circleGame circle { get { return Run.Find("contPers").GetComponent<circleGame>(); } }

	static string text(string name) { return Run.Find(name).GetComponent<Text>().text; }

	// Taps the button that answers the round right (or wrong), then waits for the next round.
	static List<string> answer(Run r, bool right)
	{
		// When right is true this taps the button that matches trueAnswer, and otherwise the
		// opposite one. The 0.4 second wait lets the next round begin, since a second tap in the
		// same round scores nothing.
		List<string> printed = r.Do("tap " + (circle.trueAnswer == right ? "TrueBtn" : "FalseBtn"));
		r.Do("wait 0.4");
		return printed;
	}

	[Fact]
	public void RightAnswerScoresThroughScene()
	{
		using (Run r = new Run("YesNoGame", 1))
		{
			r.Do("wait 0.1");
			Assert.Equal("Orange", text("color"));
			Assert.True(circle.trueAnswer);
			Assert.Contains("[sound] winsound winsound volume 1", r.Do("tap TrueBtn"));
			Assert.Equal("1/200", text("sl"));
			Assert.Equal("Score: 1", Run.Find("score").GetComponent<MLabel>().text);
			Assert.NotNull(Run.Find("HelpWindow"));
		}
	}

	[Fact]
	public void AnswerIsTrueWhenWordNamesShownColour()
	{
		using (Run r = new Run("YesNoGame", 7))
		{
			r.Do("wait 0.1");
			// colorMass is private, so it is read by reflection. An index into it pairs with the
			// localization key "color" plus that index.
			Color[] colours = (Color[])typeof(circleGame).GetField("colorMass", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(circle);
			int matches = 0;
			for (int round = 0; round < 20; round++)
			{
				int shown = Array.IndexOf(colours, circle.img.color);
				Assert.InRange(shown, 0, 6);
				bool names = text("color") == Localization.getText("color" + shown);
				Assert.Equal(names, circle.trueAnswer);
				// The word is drawn in colours[4] in every round, whatever colour the circle
				// shows.
				Assert.Equal(colours[4], Run.Find("color").GetComponent<Text>().color);
				matches += names ? 1 : 0;
				answer(r, round % 2 == 0);
			}
			// Bounds of 1 and 19 require both matching and non-matching rounds among the twenty.
			Assert.InRange(matches, 1, 19);
		}
	}

	[Fact]
	public void BonusGrowsToFiveWrongResetsOneAnswerNoneWhilePaused()
	{
		using (Run r = new Run("YesNoGame", 3))
		{
			r.Do("wait 0.1");
			string right = circle.trueAnswer ? "TrueBtn" : "FalseBtn";
			Assert.Contains("[sound] winsound winsound volume 1", r.Do("tap " + right));
			// A second tap before the wait gives no win sound, so each round takes only one
			// answer.
			Assert.DoesNotContain("[sound] winsound winsound volume 1", r.Do("tap " + right));
			r.Do("wait 0.4");
			for (int i = 0; i < 5; i++) answer(r, true);
			Assert.Equal("20/200", text("sl"));  // 1+2+3+4+5+5
			Assert.Contains("[sound] error error volume 1", answer(r, false));
			Assert.Equal("20/200", text("sl"));
			r.Do("tap PauseBtn");
			Assert.DoesNotContain(answer(r, true), l => l.StartsWith("[sound] winsound"));
			r.Do("tap ResumeBtn", "wait 0.1");
			answer(r, true);
			// 20 + 1: the wrong answer reset the bonus to one, and the answer given while paused
			// added nothing.
			Assert.Equal("21/200", text("sl"));
		}
	}

	[Fact]
	public void LevelUpAddsDiamondsAndCarriesRestOver()
	{
		using (Run r = new Run("YesNoGame", 1, "Exp", 198, "Diamonds", 10))
		{
			r.Do("wait 0.1");
			answer(r, true);
			Assert.Equal("199/200", text("sl"));
			answer(r, true);
			// 199 + 2 passes 200, so the level rises and the extra 1 carries into the new
			// threshold of 300.
			Assert.Equal("1/300", text("sl"));
			Assert.Equal("Level 2", text("lvlTxt"));
			Assert.Equal(2, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(12, PlayerPrefs.GetInt("Diamonds"));
		}
		// a large saved experience and a large gain climb one level for each threshold that they pass
		using (Run r = new Run("YesNoGame", 1, "Exp", 450))
		{
			r.Do("wait 0.1");
			Assert.Equal("250/300", text("sl"));
			// A saved Exp of 450 already starts at level 2 with 250 left over, and with 2 diamonds
			// when no diamonds are given.
			Assert.Equal(2, PlayerPrefs.GetInt("Diamonds"));
			// Setting the public score directly makes the next right answer a large gain.
			YesNoGame.instance.score = 699;
			answer(r, true);
			Assert.Equal("Level 4", text("lvlTxt"));
			Assert.Equal("0/500", text("sl"));
			// From 2 to 9 diamonds across levels 3 and 4, which matches 3 + 4.
			Assert.Equal(9, PlayerPrefs.GetInt("Diamonds"));
		}
	}

	[Fact]
	public void EmptyTimerTakesLifeAndLastLifePlaysLoseSound()
	{
		using (Run r = new Run("YesNoGame", 1))
		{
			// After 450 seconds the timer is nearly empty, but the first life, p4, is still there
			// and hunger has fallen.
			r.Do("wait 450");
			Assert.NotNull(Run.Find("p4"));
			Assert.True(circle.img.fillAmount < 0.1f);
			Assert.True(Run.Find("hunger").GetComponent<Image>().fillAmount < 0.8f);
			r.Do("wait 100");
			Assert.Null(Run.Find("p4"));
			Assert.True(circle.img.fillAmount > 0.9f);
			List<string> printed = new List<string>();
			for (int life = 3; life >= -1; life--)
			{
				// Draining the timer almost fully makes each 2.6 second wait cost one life,
				// removing p3 down to p0. The last pass runs with no lives left.
				circle.img.fillAmount = 0.001f;
				printed.AddRange(r.Do("wait 2.6"));
				if (life >= 0) Assert.Null(Run.Find("p" + life));
			}
			Assert.Contains("[sound] losesound losesound volume 1", printed);
		}
	}

	[Fact]
	public void HomeSavesExperience()
	{
		using (Run r = new Run("YesNoGame", 1, "Exp", 10))
		{
			r.Do("wait 0.1");
			answer(r, true);
			r.Do("tap homeBtn");
			// The saved 10 plus the one point earned.
			Assert.Equal(11, PlayerPrefs.GetInt("Exp"));
		}
	}
}
