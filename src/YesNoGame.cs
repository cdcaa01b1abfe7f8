/*
 * Main pet screen. Start builds the GUI, loads experience and the three need bars from the
 * profile, and starts self-rescheduling Invoke timers that drain hunger, happiness and cleanness
 * and decay BonusCount. Experience is kept per level in score against deltaScore; InitMaxScore,
 * setScore and addScore together carry overflow into level-ups, award diamonds, and refresh the
 * labels and exp bar. Buttons that leave for other games cancel the drain timers and save CurScore
 * into profile.Exp first. The static instance lets BaseProfile reach this scene's bars.
 */
using UnityEngine;

public class YesNoGame :  MScene {
 
	public MButton soundBtn;
	public MButton musicBtn;
	public  UnityEngine.UI.Text HappinessText;
	public  UnityEngine.UI.Text HungerText;
	public  UnityEngine.UI.Text CleannessText;
	public  UnityEngine.GameObject MemoryGame;
	public  UnityEngine.GameObject cristalGame;
	public  UnityEngine.GameObject GravityGame;


	public  MButton HelpWindow;
	public  MButton HelpBtn;

	public  UnityEngine.GameObject PanelMenu;

	public  UnityEngine.GameObject pause;
	public  UnityEngine.GameObject finish;
	public  UnityEngine.GameObject finishLvl;

	public  UnityEngine.UI.Image happiness;
	public  UnityEngine.UI.Image hunger;
	public  UnityEngine.UI.Image cleanness;
		
	public bool sortByLayer = true;
	
	public int score = 1;
	public int BonusCount = 1;

    /// <summary>
    /// Seconds between hunger drops; SorrowAndPollution lowers it as the other needs run out.
    /// </summary>
    private int  TimerSpeed = 20;
	private bool initGame;
	private int curLifes = 5;
	public  int Counter = 0;
	
	/// <summary>
	/// Only deltaScore is used after InitMaxScore; minScore and maxScore just derive it.
	/// </summary>
	int minScore,
		maxScore,
		deltaScore;

	public int TotalScore = 0;
	
	public  UnityEngine.UI.Image exp;
	float vl;
	
	/// <summary>
	/// The points needed for the current level come to deltaScore = (LvlCharacter+1)*100, because
	/// minScore cancels out. At level 3, minScore = 100+200 = 300 and maxScore = 300+400 = 700, so
	/// 400 points are needed.
	/// </summary>
	void InitMaxScore () 
	{

		minScore = 0;
		for (int i = 1; i < MApplication.instance.profile.LvlCharacter; i++) 
		{
			minScore += 100 * i;
		}
		maxScore = minScore + ((MApplication.instance.profile.LvlCharacter + 1) * 100);
		deltaScore = maxScore - minScore;
		
		Debug.Log("deltaScore:" + deltaScore);
		// Overflow carries into the next level, and the recursion repeats for large scores. At
		// level 3 with score 450, the level becomes 4, 4 diamonds are added, score becomes 50 and
		// the new deltaScore is 500.
		if (score >= deltaScore)
		{		
			Debug.Log (" score::::::" + score+"   deltaScore::::::"+deltaScore);
			int numb = (score - deltaScore);
			MApplication.instance.profile.LvlCharacter++;
			int allDiamonds = PlayerPrefs.GetInt ("Diamonds") + MApplication.instance.profile.LvlCharacter;
			PlayerPrefs.SetInt ("Diamonds",allDiamonds);
			Debug.Log ("UPLEVEL:::InitMaxScore::: LvlCharacter::::::" + MApplication.instance.profile.LvlCharacter);
			GameObject.Find("lvlTxt").GetComponent<UnityEngine.UI.Text>().text = Localization.getText("lvl")+ " " + MApplication.instance.profile.LvlCharacter;
			score = numb;
			InitMaxScore();
			setScore(score);
		}
		
		MApplication.instance.CurScore = score;	
		
	}
	
	/// <summary>
	/// Rechecks the level-up rule, then writes the level, the progress "score/deltaScore" and the
	/// current score into labels found by GameObject name. It fills the exp bar from vl as last
	/// computed by setScore.
	/// </summary>
	public void addScore () 
	{
		if (score >= deltaScore)
		{		
			Debug.Log ("score::::::" + score+"   deltaScore::::::"+deltaScore);
			int numb = (score - deltaScore);
			MApplication.instance.profile.LvlCharacter++;
			int allDiamonds = PlayerPrefs.GetInt ("Diamonds") + MApplication.instance.profile.LvlCharacter;
			PlayerPrefs.SetInt ("Diamonds",allDiamonds);
			Debug.Log ("UPLEVEL::adscore:: LvlCharacter::::::" + MApplication.instance.profile.LvlCharacter);
				score = numb;
			InitMaxScore();
				setScore(score);
		}
		
		
		GameObject.Find("lvlTxt").GetComponent<UnityEngine.UI.Text>().text = Localization.getText("lvl")+ " " + MApplication.instance.profile.LvlCharacter;
		GameObject.Find("sl").GetComponent<UnityEngine.UI.Text>().text = score.ToString ()+"/"+deltaScore.ToString ();
						
		MApplication.instance.CurScore = score;	
		
		GameObject.Find ("score").GetComponent<MLabel> ().text = Localization.getText ("curscore") + ": " + MApplication.instance.CurScore.ToString ();

        exp.fillAmount = vl;
	}
	
	/// <summary>
	/// Needs deltaScore to have been set by InitMaxScore first.
	/// </summary>
	public void setScore (int scr) 
	{
		// Progress is scr/deltaScore clamped to 0..1, then held within 0.025..0.975 so the bar
		// never shows empty or full. For example, 200 of 400 gives 0.5, 0 gives 0.025 and 400
		// gives 0.975.
		vl = UnityEngine.Mathf.InverseLerp(0,deltaScore,scr);
		vl=vl>0.025f?vl:0.025f;
		vl=vl<0.975f?vl:0.975f;
		addScore();
	}
    
	/// <summary>
	/// Starts at 5. Setting -1 plays the lose sound; any other value hides the life image named "p"
	/// plus that value, so 4 hides "p4" if it exists.
	/// </summary>
	public int  CurLifes {
		get { return curLifes; }
		set {
			curLifes = value;
			if (curLifes == -1)
			{
				GameObject.Find("losesound").GetComponent<MSound>().play(0f);

			}
			else
			{
				string NameImg = "p"+curLifes;
				if (UnityEngine.GameObject.Find(NameImg) != null) 
				{
				  GameObject.Find(NameImg).GetComponent<UnityEngine.UI.Image>().gameObject.SetActive(false);
				}


			}
				
		}
	}
	
	protected override void InitGui() {

		HelpWindow.transform.Find("txt").GetComponent<UnityEngine.UI.Text>().text=Localization.getText("ruleYesNoGame1")+" "+Localization.getText("ruleYesNoGame2")+" "+Localization.getText("ruleYesNoGame3")+" "+Localization.getText("ruleYesNoGame4");
		// The help window stays open only at character level 1.
		if(MApplication.instance.profile.LvlCharacter!=1)
		{
			HelpWindow.gameObject.SetActive(false);
		}
		base.InitGui ();

		// The saved experience is the progress within the current level, not a running total.
		score = MApplication.instance.profile.Exp;
		Debug.Log ("score:"+score);
		hunger.fillAmount = MApplication.instance.profile.HungerValue;
		happiness.fillAmount = MApplication.instance.profile.HappinessValue;
		cleanness.fillAmount = MApplication.instance.profile.CleannessValue;
		
		// Both timers reschedule themselves, so they keep running until cancelled by name.
		Invoke ("Starvation", TimerSpeed);
		Invoke("SorrowAndPollution", 20);
		
		HelpBtn.onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		HelpBtn.onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			HelpWindow.gameObject.SetActive(true);
		};
		HelpWindow.onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		HelpWindow.onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			HelpWindow.gameObject.SetActive(false);
		};

		getButton("homeBtn").onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		getButton("homeBtn").onClick = delegate (MButton a) {
		  getSound("UpSnd").play();
		  CancelInvoke("Starvation");
		  CancelInvoke("SorrowAndPollution");
		  // CurScore is saved to Exp before leaving so experience carries across scenes, and the
		  // timers are cancelled so no drain fires during the switch. The game buttons below
		  // follow the same order.
		  MApplication.instance.profile.Exp = MApplication.instance.CurScore;
		  GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("Game");
		  
		};
		
		getButton("PauseBtn").onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		getButton("PauseBtn").onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			MApplication.instance.profile.Exp = MApplication.instance.CurScore;
			showPause();
		  
		};
		
		MemoryGame.GetComponent<MButton>().onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		MemoryGame.GetComponent<MButton>().onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			  CancelInvoke("Starvation");
		  CancelInvoke("SorrowAndPollution");
		  MApplication.instance.profile.Exp = MApplication.instance.CurScore;
		  GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameMemory");
		};
		
		cristalGame.GetComponent<MButton> ().onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		cristalGame.GetComponent<MButton> ().onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			  CancelInvoke("Starvation");
		  CancelInvoke("SorrowAndPollution");
		  MApplication.instance.profile.Exp = MApplication.instance.CurScore;
		  GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameCristals");
		};	

		GravityGame.GetComponent<MButton>().onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		GravityGame.GetComponent<MButton>().onClick = delegate (MButton a) {
			getSound("UpSnd").play();
			  CancelInvoke("Starvation");
		  CancelInvoke("SorrowAndPollution");
		  MApplication.instance.profile.Exp = MApplication.instance.CurScore;
		  GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("CristalGameGravity");
		};		
		
		// Icons are half transparent while their volume is 0.
		soundBtn.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(1,1,1,((MSound.volume==0)?0.5f:1));
		musicBtn.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(1,1,1,((MMusic.volume==0)?0.5f:1));
		
		soundBtn.onClick = delegate (MButton a) 
			{
				// Switches between only 0 and 1, stores the result in the profile and applies it
				// to MSound.
				float volume = (MSound.volume == 0) ? 1 : 0;
				MApplication.instance.profile.soundVolume = volume;
				MSound.volume = volume;
				GameObject.Find("soundBtn").GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(1,1,1,((MSound.volume==0)?0.5f:1));
				getSound("UpSnd").play();
			};
		soundBtn.onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		
		musicBtn.onClick = delegate (MButton a) 
			{
				float volume = (MMusic.volume == 0) ? 1 : 0;
				
				MApplication.instance.profile.musicVolume = volume;
				MMusic.volume = volume;
				
				GameObject.Find("musicBtn").GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(1,1,1,((MMusic.volume==0)?0.5f:1));
				getSound("UpSnd").play();
			};
		musicBtn.onDown = delegate (MButton a) {
			getSound("DownSnd").play();
		};
		
	GameObject.Find("score").GetComponent<MLabel> ().text = Localization.getText ("curscore") + ": " + MApplication.instance.CurScore.ToString ();
        // Mini-games unlock by level: memory at 3, crystal at 5 and gravity at 10. This code only
        // turns them on.
        if (MApplication.instance.profile.LvlCharacter>=3)
        {          
             MemoryGame.SetActive(true);
        }
        if (MApplication.instance.profile.LvlCharacter >= 5)
        {
            cristalGame.SetActive(true);
        }

        if (MApplication.instance.profile.LvlCharacter >= 10)
        {
            GravityGame.SetActive(true);                 
        }	
        HappinessText.text=Localization.getText ("happy");
        HungerText.text=Localization.getText ("hunger");
        CleannessText.text=Localization.getText ("clean");          
         // Runs after score is loaded from Exp, so a stored overflow becomes a level-up at once;
         // setScore then fills the bar.
         InitMaxScore ();
         setScore (score);		
        Invoke("DownBonusCount", 10f);    
	}
    /// <summary>
    /// Every 10 seconds BonusCount falls by one to a floor of 1, so 3 becomes 2, then 1, and stays
    /// there.
    /// </summary>
    void DownBonusCount()
    {
        if (BonusCount > 1)
        {
            BonusCount--;
        }
        if (BonusCount < 1)
        {
            BonusCount = 1;
        }
        Invoke("DownBonusCount", 10f);
    }

	private static YesNoGame _instance;
	
	/// <summary>
	/// Found with FindObjectOfType on first use and then cached. It is null when no YesNoGame is
	/// loaded, which BaseProfile checks before touching these bars.
	/// </summary>
	public static YesNoGame  instance 
	{
		get 
		{
			if(_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<YesNoGame>();
			}
		
			return _instance;
		}
		
	}



	void Start () 
	{
		InitGui();
		addScore();
        TotalScore = 0;
	}

	/// <summary>
	/// Each call reads TimerSpeed afresh, so a change from SorrowAndPollution applies from the next
	/// hunger drop. At 20 seconds, a full bar lasts 100 drops.
	/// </summary>
	void Starvation () {
		MApplication.instance.profile.HungerValue -= 0.01f;
		Invoke ("Starvation", TimerSpeed);
        
	}

	void SorrowAndPollution () {
		MApplication.instance.profile.HappinessValue -= 0.01f;
		MApplication.instance.profile.CleannessValue -= 0.01f;
		
		// Hunger speeds up as the other needs empty. Exactly one of happiness or cleanness at or
		// below 0.015 gives 15 seconds, both give 10, and neither gives 20. These bars were just
		// updated through the profile setters above.
		if (happiness.fillAmount <= 0.015f && cleanness.fillAmount > 0.015f || cleanness.fillAmount <= 0.015f && happiness.fillAmount > 0.015f) {
			TimerSpeed = 15;
		}
		else if (happiness.fillAmount <= 0.015f && cleanness.fillAmount <= 0.015f) {
			TimerSpeed = 10;
		}
		else if (happiness.fillAmount > 0.015f && cleanness.fillAmount > 0.015f) {
			TimerSpeed = 20;
		}
		Invoke ("SorrowAndPollution", 20);
	}

	void Update () {

	}
	
	void showPause () {
		// MPause.shown stops a second pause overlay from opening.
		if (MPause.shown) return;
		MApplication.instance.profile.Exp = MApplication.instance.CurScore;
		Instantiate (pause);
	}
	
	public void showFinishLvl () {
		GameObject o = Instantiate (finishLvl);
		MFinishLvl m = o.GetComponent<MFinishLvl> ();
		// The background sprite is loaded from Resources by number, currentLevel+2, so level 0
		// uses "scene2".
		m.BackLvl.GetComponent<UnityEngine.SpriteRenderer>().sprite=UnityEngine.Resources.Load<UnityEngine.Sprite>("img/newart/scene"+(MApplication.instance.currentLevel+2).ToString());
	}
	
	protected override void OnBackClick () {
		  base.OnBackClick();
		  // Back opens the pause overlay unless the app is already paused.
		  if (!MApplication.instance.pause)
		    showPause();
	}

}
