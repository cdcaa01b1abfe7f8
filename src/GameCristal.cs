/*
 * Drives the crystal game screen's interface and experience bar. Level thresholds are 100 raised
 * to the character level, and leftover points carry into the next level. On entry the profile's
 * Exp is turned into CurScore, scaled by 1000/150, and every exit, pause or finish saves it back
 * scaled by 150/1000. Timers drain hunger, happiness and cleanness, while the buttons toggle sound
 * and music or switch scenes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameCristal : MScene
{
public GameObject pause;
public GameObject finish;

public Image exp;
public GameObject soundBtn;
public GameObject musicBtn;
public int score;
public float maxScore;

//статы
public Image happiness;
public Image hunger;
public Image cleanness;

//игровое поле(сетка), плитка
public TileScript originalGem;
public GameObject tileLayout;
public MSprite field;
public Sprite[] fieldForLvl;



private float[,] mas;
//параметры поля


private int width = 7;
private int height = 6;
private TileScript[][] tiles;
private Vector2[][] positions;
public bool playing;
private System.Action<int, int, bool> AddGem;
private System.Action<int, int> AddGemDrop;
private System.Action<int, int, bool> GoToGem;
private TileScript selectedTile;

public GameObject[] dieEffects;
public AudioSource[] dieSoundSources;
public AudioSource moveSound;

private MButton pauseBtn;
private bool allowSpawnEffect;

private bool testSwap = false;
private int TimerSpeed = 20;


public bool sortByLayer = true;
private float vl;

private static GameCristal _instance;

public static GameCristal instance
{
	get
	{
		if (_instance == null)
		{
			_instance = FindObjectOfType<GameCristal>();
		}
		return _instance;
	}
}

// Clears the blocks on the 8 grid places around (x, y), as Block's detonator asks.
public void DetonatorFunc(int x, int y)
{
	// Only active Block objects are scanned, compared by their x and y fields rather than their
	// transforms; Destroy takes effect at the end of the frame.
	foreach (Block b in FindObjectsOfType<Block>())
	{
		if (Mathf.Abs(b.x - x) <= 1 && Mathf.Abs(b.y - y) <= 1 && (b.x != x || b.y != y))
		{
			Destroy(b.gameObject);
		}
	}
}

/// <summary>
/// Copies score into CurScore and refreshes the labels. On reaching maxScore, the level rises, the
/// saved Diamonds grow by the new level, maxScore is subtracted from score and maxScore becomes 100
/// to the new level. setScore then calls back here. At level 1, a score of 130 becomes 30 against
/// 10000.
/// </summary>
public void addScore()
{
		MApplication.instance.CurScore = score;
		GameObject.Find("lvlTxt").GetComponent<Text>().text = Localization.getText("lvl") + " " + MApplication.instance.profile.LvlCharacter;
		GameObject.Find("sl").GetComponent<Text>().text = MApplication.instance.CurScore.ToString() + "/" + maxScore.ToString();
        if (MApplication.instance.CurScore >= maxScore)
		{
			MApplication.instance.profile.LvlCharacter += 1;
			int dm = PlayerPrefs.GetInt("Diamonds") + MApplication.instance.profile.LvlCharacter;
			PlayerPrefs.SetInt("Diamonds", dm);
			score -= (int)maxScore;
			maxScore = Mathf.Pow(100, MApplication.instance.profile.LvlCharacter);
			setScore(score);
		}

}
		
		/// <summary>
		/// Drops a copy of the object named happy from y 15 at an integer x from -3 to 2, and
		/// repeats every 90 seconds.
		/// </summary>
		void AddHappy()
			{
				GameObject happy = Instantiate(GameObject.Find("happy"));
				float x = UnityEngine.Random.Range (-3, 3);
				happy.transform.position = new Vector3(x, 15, 0);
				if (happy.GetComponent<Rigidbody2D> () != null) 
					{
						happy.GetComponent<Rigidbody2D> ().isKinematic = false;
					}
				Invoke("AddHappy", 90f);
			}
			
			protected override void InitGui() 
			{
				base.InitGui();
				MButton sbtn = getButton("soundBtn");
				MButton mbtn = getButton("musicBtn");
				

				soundBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MSound.volume == 0 ? 0.5f : 1f));
				musicBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MMusic.volume == 0 ? 0.5f : 1f));
				
				MApplication.instance.CurScore = (MApplication.instance.profile.Exp*1000+149)/150;  // rounded up, so leaving saves the same Exp back
				Invoke("Starvation", 0.1f);
				Invoke("SorrowAndPollution", 0.1f);

				getButton("homeBtn").onDown = (MButton b) =>
				{
					getSound("DownSnd").play();
				};
				
				getButton("homeBtn").onClick = (MButton b) =>
				{
					getSound("UpSnd").play();
					CancelInvoke("Starvation");
					CancelInvoke("SorrowAndPollution");
					// Integer division: a CurScore of 7 saves 1050/1000 = 1, which InitGui turns
					// back into (1000+149)/150 = 7.
					MApplication.instance.profile.Exp = (MApplication.instance.CurScore * 150)/1000;
					GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("Game");
				};

		
				sbtn.onClick = (MButton b) =>
				{
					// Both toggles act only while the menu's MenuScript reports isShown.
					if (GameObject.Find("menu").GetComponent<MenuScript>().isShown)
					{
						float vol = MSound.volume == 0 ? 1 : 0;
						MApplication.instance.profile.soundVolume = vol;
						MSound.volume = vol;
						sbtn.alpha = (MSound.volume == 0 ? 0.5f : 1f);
						getSound("UpSnd").play();
					}
				};

				sbtn.onDown = (MButton b) => 
				{
					if (GameObject.Find("menu").GetComponent<MenuScript>().isShown)
					{
						getSound("DownSnd").play();
					}
				};

				mbtn.onClick = (MButton b) =>
				{
					if (GameObject.Find("menu").GetComponent<MenuScript>().isShown)
					{
						float vol = MMusic.volume == 0 ? 1 : 0;
						MApplication.instance.profile.musicVolume = vol;
						MMusic.volume = vol;
						mbtn.alpha = (MMusic.volume == 0 ? 0.5f : 1f);
						getSound("UpSnd").play();
					}
				};

				mbtn.onDown = (MButton b) => 
				{
					if (GameObject.Find("menu").GetComponent<MenuScript>().isShown)
					{
						getSound("DownSnd").play();
					}
						
				};
				
				getButton("ynGame").onDown = (MButton b) =>
				{
					getSound("DownSnd").play();
				};
				
				getButton("ynGame").onClick  = (MButton b) =>
				{
					getSound("UpSnd").play();
					CancelInvoke("Starvation");
					CancelInvoke("SorrowAndPollution");
					MApplication.instance.profile.Exp = (MApplication.instance.CurScore * 150)/1000;
					GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("YesNoGame");
				};

				Invoke("AddHappy", 5f);
				MApplication.instance.currentLevel = 1;
				// Level 1 needs 100 points, level 2 needs 10000.
				maxScore = Mathf.Pow(100, MApplication.instance.profile.LvlCharacter);
		Debug.Log(maxScore+" ахахах");

			}

		private void Starvation()
		{
			MApplication.instance.profile.HungerValue -= 0.01f;
			Invoke("Starvation", TimerSpeed);
		}

		/// <summary>
		/// Every 20 seconds lowers happiness and cleanness by 0.01. The hunger interval becomes 10
		/// seconds when both bars are at or below 0.015, 15 when one is, and otherwise 20.
		/// </summary>
		private void SorrowAndPollution()
		{
			MApplication.instance.profile.HappinessValue -= 0.01f;
			MApplication.instance.profile.CleannessValue -= 0.01f;
			if((happiness.fillAmount <= 0.015f && cleanness.fillAmount > 0.015f)||(cleanness.fillAmount <= 0.015f && happiness.fillAmount > 0.015f)) {TimerSpeed = 15;}
			else if(happiness.fillAmount <= 0.015f && cleanness.fillAmount <= 0.015f) {TimerSpeed = 10;}
			else if(happiness.fillAmount > 0.015f && cleanness.fillAmount > 0.015f) {TimerSpeed = 20;}
			Invoke("SorrowAndPollution", 20f);
		}

		//полоска опыта
		private void fixSlider()
		{
			// setScore only computes vl, so the bar changes only when this runs.
			exp.fillAmount = vl;
			allowSpawnEffect = true;
		}
		
		private void setScore(int scr)
		{
			// Share of maxScore, clamped to 0.025..0.975; 50 against a maxScore of 100 gives 0.5.
			vl = Mathf.InverseLerp(0, maxScore, scr);
			vl = (vl > 0.025f) ? vl : 0.025f;
			vl = (vl < 0.975f) ? vl : 0.975f;
			
			addScore();
		}

		//окно паузы
		private void showPause()
		{
			if (MPause.shown) { return; }
			// Converted with the same integer scaling as every exit, before the pause window
			// opens.
			MApplication.instance.profile.Exp = (MApplication.instance.CurScore * 150)/1000;

			Instantiate(pause);
		}
		
		//окно, в котором выводятся финальные результаты и т.д. 
		private void showFinish(string text)
		{
			if (MFinish.shown) { return; }
			MApplication.instance.profile.Exp = (MApplication.instance.CurScore * 150)/1000;
			GameObject obj = Instantiate(finish);
			MFinish finishScr = obj.GetComponent<MFinish>();
			finishScr.label.text = text;
		}
		
		private void Complete(bool complete, int stars)
		{
			// On a win, pauses the Music object's audio, stores stars for the current level and
			// unlocks the next one.
			showFinish(Localization.getText(complete ? "win" : "lose"));
			
			if (complete)
			{
				if (GameObject.Find("Music")) {GameObject.Find("Music").GetComponent<AudioSource>().Pause();}
				MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
				MApplication.instance.profile.levels = MApplication.instance.currentLevel+1;
			}
			else 
			{
			}
		}
		
		//обработка нажатия системной кнопки (т.е. Назад на Android)
		protected override void OnBackClick()
		{
			base.OnBackClick();
			
			// The system back button opens the pause window unless the game is already paused.
			if (!MApplication.instance.pause)
				showPause();
		}
	}
