// The pet home (start, feeding, cleaning, mood, scene changes, panels) and dressing, shop and admin through the
// player's Game scene, then the rules.
using System.Linq;
using IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	static Run Home(params object[] prefs)
	{
		// Every Home run starts with CurStepHelp at "play", the last help step, and Notification
		// at "Yes". The caller's pairs come after these and are saved later, so a caller giving
		// the same key overrides them.
		return new Run("Game", 1, new object[] { "CurStepHelp", "play", "Notification", "Yes" }.Concat(prefs).ToArray());
	}

	static float Fill(string name) { return Run.Find(name).GetComponent<Image>().fillAmount; }
	static string Txt(string name) { return Run.Find(name).GetComponent<Text>().text; }
	static float Y(string name) { return Run.Find(name).transform.position.y; }

	[Fact]
	public void StartShowsTheProfileHelpNewsAndNotifiesOnce()
	{
		using (Run r = new Run("Game", 1, "HungerValue", 0.5f, "LvlCharacter", 5, "Diamonds", 7))
		{
			r.Do("wait 1");
			// The expected drop is from 0.5 to 0.39 within the first second of this run.
			Assert.Equal(0.39f, Fill("hunger"), 3);
			Assert.Equal("Level 5", Txt("lvlTxt"));
			Assert.Equal("7", Txt("DiamondsCount"));
			Assert.Equal(Localization.getText("feedme"), Txt("NewsTxt"));
			Assert.NotNull(Run.Find("help1"));
			// Starting Game again in the same player must not print a second notification line.
			r.player.Start("Game");
			r.Do("wait 0.5");
			Assert.Single(r.output, l => l.StartsWith("[notification]"));
		}
	}

	[Fact]
	public void FeedAfterTheAdThenTheCountdownEndsAndDropsAnApple()
	{
		using (Run r = Home("HungerValue", 0.5f))
		{
			// The first EatMe tap goes through a rewarded video, and within 3 seconds a line must
			// report it finished.
			Assert.Contains("[ad] rewardedVideo finished", r.Do("wait 2", "tap EatMe", "wait 3"));
			Assert.Contains(r.Do("drag apple(Clone) 1.5 1"), l => l.StartsWith("[sound] eatSnd"));
			Assert.Equal(0.49f, Fill("hunger"), 3);
			// After 31 seconds, the countdown text is gone and the apple image is back.
			r.Do("wait 31");
			Assert.Null(Run.Find("EatText"));
			Assert.NotNull(Run.Find("AppleImage"));
			r.Do("tap EatMe");
			// No wait follows this tap, so the countdown and the apple must appear at once, with
			// no ad.
			Assert.Equal("5", Txt("EatText"));
			Assert.NotNull(Run.Find("apple(Clone)"));
		}
	}

	[Fact]
	public void HungerStopsAtOne()
	{
		using (Run r = Home())
		{
			// Two full feeds from the default hunger must leave the saved value at exactly 1, not
			// above it.
			r.Do("wait 1", "tap EatMe", "wait 3", "drag apple(Clone) 1.5 1", "tap EatMe", "wait 3", "drag apple(Clone) 1.5 1");
			Assert.Equal(1f, PlayerPrefs.GetFloat("HungerValue"));
		}
	}

	[Fact]
	public void ShowerCleansAfterSixSeconds()
	{
		using (Run r = Home("CleannessValue", 0.5f))
		{
			// The shower is dragged to (0, 6) and must stay at x 0.
			r.Do("wait 0.5", "tap CleanUp", "drag dush 0 6");
			Assert.Equal(0f, Run.Find("dush").transform.position.x, 2);
			r.Do("wait 6.1");
			// Six seconds of showering take cleanness from 0.5 to 0.69, and then the shower is
			// removed.
			Assert.Equal(0.69f, PlayerPrefs.GetFloat("CleannessValue"), 3);
			Assert.Null(Run.Find("dush"));
		}
	}

	[Fact]
	public void HelpStepsGoNoneEatCleanPlay()
	{
		// With no CurStepHelp saved, the run begins at the first help step.
		using (Run r = new Run("Game"))
		{
			r.Do("wait 1");
			Assert.Equal("eat", PlayerPrefs.GetString("CurStepHelp"));
			Assert.Null(Run.Find("CleanUp"));
			r.Do("tap EatMe", "wait 3", "drag apple(Clone) 1.5 1");
			Assert.Equal("clean", PlayerPrefs.GetString("CurStepHelp"));
			Assert.Null(Run.Find("ynGame"));
			// The shower is not dragged here, yet cleaning must still finish the step after 6.1
			// seconds.
			r.Do("tap CleanUp", "wait 6.1");
			Assert.Equal("play", PlayerPrefs.GetString("CurStepHelp"));
			Assert.NotNull(Run.Find("ynGame"));
		}
	}

	[Fact]
	public void MoodFallsAndHungerAtZeroTakesALevel()
	{
		using (Run r = Home("HungerValue", 0.5f, "CleannessValue", 0.3f))
		{
			r.Do("wait 20.5");
			// Over 20.5 seconds, hunger goes from 0.5 to 0.38, and dirt0's alpha must be 0.76 at
			// cleanness 0.3.
			Assert.Equal(0.38f, Fill("hunger"), 3);
			Assert.Equal(0.76f, Run.Find("dirt0").GetComponent<Image>().color.a, 3);
		}
		using (Run r = Home("HungerValue", 0.015f, "LvlCharacter", 3, "Diamonds", 10))
		{
			r.Do("wait 0.5");
			Assert.StartsWith(Localization.getText("loselevel"), Run.Find("finish(Clone)/label").GetComponent<TextMesh>().text);
			Assert.Equal(1f, Fill("hunger"));
			Assert.Equal(2, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(8, PlayerPrefs.GetInt("Diamonds"));
		}
		// At level 1 there is no level to lose, so neither the level nor the diamonds change.
		using (Run r = Home("HungerValue", 0.015f, "LvlCharacter", 1, "Diamonds", 10))
		{
			r.Do("wait 0.5");
			Assert.Equal(1, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
		}
	}

	[Fact]
	public void GamesUnlockAtLevels0_3_5_10()
	{
		string[] games = { "ynGame", "MemoryGame", "cristalGame", "GravityGame" };
		int[] levels = { 2, 3, 5, 10 };
		// Only the count of shown game buttons is checked: 1 at level 2, then one more at each of
		// levels 3, 5 and 10.
		for (int i = 0; i < levels.Length; i++)
			using (Run r = Home("LvlCharacter", levels[i]))
			{
				r.Do("wait 0.2");
				Assert.Equal(i + 1, games.Count(g => Run.Find(g) != null));
			}
	}

	[Fact]
	public void HappySoundNeverPlaysTwiceAtOnce()
	{
		using (Run r = Home())
		{
			// The two taps come with no wait between them, and only one happySnd line may be
			// printed.
			Assert.Single(r.Do("wait 0.2", "tap HappySoundBtn", "tap HappySoundBtn"), l => l.StartsWith("[sound] happySnd"));
		}
	}

	[Fact]
	public void GameButtonFadesToItsSceneAndHomeComesBack()
	{
		using (Run r = Home("LvlCharacter", 10))
		{
			// GravityGame needs level 10, and its scene must be loaded 1.2 seconds after the tap.
			r.Do("wait 0.2", "tap GravityGame", "wait 1.2");
			Assert.Equal("CristalGameGravity", Application.loadedLevelName);
			r.Do("tap homeBtn", "wait 1.5");
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void NewsClosesAndTheCodeIconGoesOnceUsed()
	{
		// No Home here, so the help step is not preset.
		using (Run r = new Run("Game"))
		{
			r.Do("wait 1.5", "tap newsClose", "tap CodeIcon", "wait 1.1");
			// The closed panels rest at y -20, and the open code panel at y 4.
			Assert.Equal(-20f, Y("newsPanel"), 2);
			Assert.Equal(4f, Y("CodePanel"), 2);
			// After closing, an EatMe tap and a second CodeIcon tap must leave the code panel shut
			// and the icon gone.
			r.Do("tap codeClose", "tap EatMe", "tap CodeIcon", "wait 1.1");
			Assert.Equal(-20f, Y("CodePanel"), 2);
			Assert.Null(Run.Find("CodeIcon"));
		}
	}

	[Fact]
	public void DressingChangesThePartAndItsColourWhichStayOnTheNextStart()
	{
		using (Run r = Home())
		{
			// A tap on the panel itself must print no exception.
			Assert.DoesNotContain(r.Do("wait 0.2", "tap Panel"), l => l.Contains("Exception"));
			r.Do("tap tailBtn", "wait 1.1");
			// The tail button slides the dressing panel to x -5.5.
			Assert.Equal(-5.5f, Run.Find("Panel").transform.position.x, 2);
			r.Do("tap tail5", "wait 1.1", "tap panelColorChanger", "tap hideBtn");
			Assert.Equal("tail5-0", Run.Find("tailBack").GetComponent<Image>().sprite.name);
			Assert.Equal("tail5", PlayerPrefs.GetString("tail"));
			Assert.Equal(0f, PlayerPrefs.GetFloat("tail_R"));
			// Starting Game again reloads the saved tail and colour. A saved tail_R of 0 shows as
			// the colour (0, 1, 1) on tail0.
			r.player.Start("Game");
			r.Do("wait 0.2");
			Assert.Equal(new Color(0, 1, 1), Run.Find("tail0").GetComponent<Image>().color);
			r.Do("tap eyesBtn", "wait 1.1", "tap eyes3", "wait 1.1", "drag panelColorChanger -6.5 -5");
			Color first = Run.Find("eyes_4").GetComponent<Image>().color;
			// Two drags of the colour changer to different points must give eyes_4 two different
			// colours.
			r.Do("drag panelColorChanger -4.5 -5");
			Assert.NotEqual(first, Run.Find("eyes_4").GetComponent<Image>().color);
			r.Do("tap hideBtn", "wait 1.1", "tap hairBtn", "wait 1.1", "tap hair6", "wait 1.1", "tap hideBtn");
			Assert.Equal(1f, PlayerPrefs.GetFloat("hair_G"));
		}
	}

	[Fact]
	public void ItemsUnlockByLevelOrForTheirPriceInDiamonds()
	{
		using (Run r = Home("Diamonds", 3))
		{
			r.Do("wait 0.2", "tap hairBtn", "wait 1.1", "tap hair2", "wait 1.1");
			// hair2 costs 4, so 3 diamonds leave ConfirmBtn not interactable.
			Assert.Equal("4", Txt("price"));
			Assert.Contains("not interactable: ConfirmBtn", r.Do("tap ConfirmBtn"));
			// The balance is raised directly, and the item is closed and opened again so the new
			// balance applies before Confirm.
			PlayerPrefs.SetInt("Diamonds", 4);
			r.Do("tap CloseBtn", "tap hair2", "tap ConfirmBtn", "wait 0.1");
			Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
			Assert.Null(Run.Find("hair2/locker"));
			// After the restart, the bought hair is chosen at once with no price shown: the tap
			// puts hair2 straight on hair0.
			r.player.Start("Game");
			r.Do("wait 0.2", "tap hairBtn", "wait 1.1", "tap hair2");
			Assert.Equal("hair2", Run.Find("hair0").GetComponent<Image>().sprite.name);
		}
		// At level 4, hair2 is chosen at once with no purchase.
		using (Run r = Home("LvlCharacter", 4))
		{
			r.Do("wait 0.2", "tap hairBtn", "wait 1.1", "tap hair2");
			Assert.Equal("hair2", PlayerPrefs.GetString("HairMain"));
		}
	}

	[Fact]
	public void ShopFailsUnpaidAndReportsRestore()
	{
		using (Run r = Home())
		{
			r.Do("wait 0.2", "tap InAppBtn", "wait 1.1", "tap buy15", "tap restore");
			Assert.Contains("1000", Txt("NewsTxt1000"));
			Assert.Contains("OnPurchaseFailed", SceneGame.view.AdminText.text);
			// The store must report the unpaid purchase as failed, with the platform message.
			Assert.Contains("Not supported on this platform", SceneGame.view.AdminText.text);
			Assert.Equal(1, PlayerPrefs.GetInt("Diamonds"));
			r.Do("tap close", "wait 1.1");
			Assert.Equal(-20f, Y("InAppMenu"), 2);
			// A round trip to the quiz and back must leave the shop still reporting its failures.
			r.Do("tap ynGame", "wait 1.5", "tap homeBtn", "wait 1.5", "tap InAppBtn", "wait 1.1", "tap buy75");
			Assert.Contains("OnPurchaseFailed", SceneGame.view.AdminText.text);
		}
	}

	[Fact]
	public void PaidProductsAdd15_75_225_1000()
	{
		using (Run r = Home("Diamonds", 0))
		{
			r.Do("wait 0.2");
			InAppManager store = Object.FindObjectOfType<InAppManager>();
			foreach (int n in new[] { 15, 75, 225, 1000 })
			{
				int before = PlayerPrefs.GetInt("Diamonds");
				// ProcessPurchase is called directly with each product id, and each call must add
				// exactly its number of diamonds to the balance read just before it.
				store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("app_money_" + n, "app_money_" + n, ProductType.Consumable))));
				Assert.Equal(before + n, PlayerPrefs.GetInt("Diamonds"));
			}
		}
	}

	[Fact]
	public void AdminButtonsDoWhatTheySay()
	{
		using (Run r = Home("LvlCharacter", 2, "Diamonds", 5, "CurUnlockItems", "hair2,"))
		{
			// UpLvl takes level 2 to 3 and diamonds from 5 to 8, the 3 for reaching level 3.
			// UnlockAllGames shows GravityGame below level 10, and RemoveUnlocks empties the list.
			r.Do("wait 0.2", "tap AdminBtn", "tap UpLvl", "tap UnlockAllGames", "tap RemoveUnlocks");
			Assert.Equal("Level 3", Txt("lvlTxt"));
			Assert.Equal(8, PlayerPrefs.GetInt("Diamonds"));
			Assert.NotNull(Run.Find("GravityGame"));
			Assert.Equal("", PlayerPrefs.GetString("CurUnlockItems"));
			r.Do("tap resetLvl", "tap RemoveDiamonds");
			Assert.Equal(1, PlayerPrefs.GetInt("LvlCharacter"));
			Assert.Equal("0", Txt("DiamondsCount"));
			// RemovePrefs must delete the saved keys, and Close must remove the admin panel.
			r.Do("tap RemovePrefs", "tap Close");
			Assert.False(PlayerPrefs.HasKey("LvlCharacter"));
			Assert.Null(Run.Find("AdminPanel"));
		}
	}
}
