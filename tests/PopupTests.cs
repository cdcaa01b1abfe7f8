// The pause and level-finish pop-ups and the sound toggle, through the quiz scene; the finish, through
// the pet home's hunger; the sound panel, through Example.
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests
{
	[Fact]
	public void PauseStopsGameTimeAndResumeClosesIt()
	{
		using (Run r = new Run("YesNoGame"))
		{
			r.Do("wait 0.5", "tap PauseBtn");
			Assert.NotNull(Run.Find("pause(Clone)"));
			Assert.True(MPause.shown && MApplication.instance.pause);
			// While paused, a one-second wait must leave Time.time unchanged.
			float time = Time.time;
			r.Do("wait 1");
			Assert.Equal(time, Time.time);
			// Resuming plays UpSnd at volume 1, clears both pause flags and sets the time scale
			// back to 1.
			Assert.Contains("[sound] UpSnd UpSnd volume 1", r.Do("tap ResumeBtn"));
			Assert.Null(Run.Find("pause(Clone)"));
			Assert.False(MPause.shown || MApplication.instance.pause);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void PauseMenuAndReplayLeaveTheScene()
	{
		using (Run r = new Run("YesNoGame"))
		{
			r.Do("wait 0.5", "tap PauseBtn", "tap ReplayBtn", "wait 0.1");
			Assert.Contains("[scene] YesNoGame", r.output);
			Assert.False(MPause.shown);
			// Escape must open the pause pop-up again, since its MenuBtn is tapped next.
			r.Do("wait 0.5", "key Escape", "tap MenuBtn", "wait 0.1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void FinishPopupsGoOnToGameOrBackToMenu()
	{
		using (Run r = new Run("Game", 1, "HungerValue", 0.015f))
		{
			// Hunger 0.015 brings up the finish pop-up. Resume then loads Game a second time, so
			// the scene line appears twice: once at start and once on reload.
			r.Do("wait 0.5", "tap ResumeBtn", "wait 0.1");
			Assert.Equal(2, r.output.Count(l => l == "[scene] Game"));
			Assert.Null(Run.Find("finish(Clone)"));
		}
		using (Run r = new Run("Game", 1, "HungerValue", 0.015f))
		{
			r.Do("wait 0.5", "key Escape", "wait 0.1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		using (Run r = new Run("YesNoGame"))
		{
			r.Do("wait 0.5");
			// The finish pop-up is opened directly. Resume must then set the current level to 1
			// and load Game.
			Object.FindObjectOfType<YesNoGame>().showFinishLvl();
			r.Do("wait 0.1", "tap ResumeBtn", "wait 0.1");
			Assert.Equal(1, MApplication.instance.currentLevel);
			Assert.Equal("Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void MutedSoundPlaysNothingAndDimsTheButton()
	{
		using (Run r = new Run("YesNoGame"))
		{
			r.Do("wait 0.5", "tap soundBtn");
			Assert.Equal(0.5f, Run.Find("soundBtn").GetComponent<UnityEngine.UI.Image>().color.a);
			Assert.Equal(0, PlayerPrefs.GetFloat("soundVolume"));
			// With sound muted, opening the pause pop-up must print no sound line.
			Assert.DoesNotContain(r.Do("tap PauseBtn"), l => l.StartsWith("[sound]"));
		}
	}

	[Fact]
	public void SoundPanelMutesSetsVolumesAndCloses()
	{
		using (Run r = new Run("Example"))
		{
			// The drag point puts the music slider at zero, so music is saved at 0 and its button
			// dims like the muted sound button.
			r.Do("tap SoundBtn", "drag MusicSlider -3 4.5");
			Assert.Equal(0.5f, Run.Find("SoundBtn").GetComponent<SpriteRenderer>().color.a);
			Assert.Equal(0, PlayerPrefs.GetFloat("soundVolume"));
			Assert.Equal(0, PlayerPrefs.GetFloat("musicVolume"));
			Assert.Equal(0.5f, Run.Find("MusicBtn").GetComponent<SpriteRenderer>().color.a);
			r.Do("tap CloseBtn");
			Assert.Null(Run.Find("soundPanel"));
		}
	}
}
