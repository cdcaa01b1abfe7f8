/*
 * Runs a physics-driven match-three board. Start spawns a sizeWidth by sizeHeight grid of gem
 * copies, and the player picks two neighboring gems through SwapGems. Tweens then exchange the two
 * gems while physics is paused. When a tween ends, CheckMatch floods outward from both gems and
 * FixMatchList marks lines of at least AmountToMatch. Update clears marked gems through
 * IsMatchedFunc, or rescans the settled board, and each clear adds score times a decaying
 * BonusCount. setScore, addScore and InitMaxScore turn that score into levels, diamonds and the
 * experience bar, while timers drain the profile's hunger, happiness and cleanness values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class CristalGameGravity : MScene 
	{

		public Text HappinessText;   
		public Text HungerText;   
		public Text CleannessText;

		public AudioSource lvlUpSound;
		public Text HelpText;
		/// <summary>
		/// Points per cleared gem: each clearing pass raises it by one up to 10, and DownBonusCount
		/// lowers it by one every 5 seconds down to 3.
		/// </summary>
		public int BonusCount = 3;
		public bool CanSwap = true;
        private  GameObject setka;
	//кнопки
		public MButton PauseBtn;
		public MButton YNGame;
		public MButton CristalGame;
		public MButton HomeBtn;
		public GameObject pause;
		public GameObject finish;
		public UnityEngine.UI.Image exp;
		public GameObject soundBtn;
		public GameObject musicBtn;		
		/// <summary>
		/// InitMaxScore sets deltaScore to the points one level needs; score holds only the
		/// progress inside the current level.
		/// </summary>
		private int minScore = 0;
		private int maxScore = 0;
		private int deltaScore = 0;
	//статы
		public UnityEngine.UI.Image happiness;
		public UnityEngine.UI.Image hunger;
		public UnityEngine.UI.Image cleanness;
	//единицы игрового поля, плитка
		public GameObject ElementExample;
		public GameObject Field;


		private int[,] board;
 
		public Transform[] blocks;
		public GameObject[] dieEffects;
		public AudioSource[] dieSoundSources;
		public AudioSource moveSound;

		public int sizeWidth;
		public int sizeHeight;
		public Gem LastGem;

		public bool isSwapping;
		public Gem gem1;
		public Gem gem2;
		public Vector3 gem1Start;
		public Vector3 gem1End;
		public Vector3 gem2Start;
		public Vector3 gem2End;
		public float StartTime;

		public List<Gem> gems = new List<Gem>();

		/// <summary>
		/// Set by FixMatchList when any line qualifies, and reset by IsMatchedFunc after the marked
		/// gems are cleared.
		/// </summary>
		public bool isMatched;
		public int AmountToMatch = 3;
		public GameObject scoreUp;
		public bool isOnGravity = true;

		public int score = 1;
		public GameObject menu;

		private float VelY;
		private float vl;
		private static CristalGameGravity _instance;
		/// <summary>
		/// Seconds between hunger drops; SorrowAndPollution lowers it to 15 or 10 as the happiness
		/// and cleanness bars empty.
		/// </summary>
		private int TimerSpeed = 20;
		public bool sortByLayer = true;
		

	/// <summary>
	/// Runs once a swap tween ends, checking both gems at their new places. Each gem gets its own
	/// list, because a shared list would make the second flood stop at once on any gem already
	/// listed by the first.
	/// </summary>
	public void CheckMatch() 
	{
		List<Gem> gem1MatchList = new List<Gem>();
		List<Gem> gem2MatchList = new List<Gem>();

		ConstructMatchList(gem1.typeGem, gem1, gem1.XCoord, gem1.YCoord, ref gem1MatchList);
		FixMatchList(gem1, gem1MatchList);

		ConstructMatchList(gem2.typeGem, gem2, gem2.XCoord, gem2.YCoord, ref gem2MatchList);
		FixMatchList(gem2, gem2MatchList);

	}

	/// <summary>
	/// Depth-first flood over Neighbors of the same typeGem, with Xcoord and Ycoord fixed to the
	/// starting gem. Each reached gem is added once, and the Contains check stops cycles. Only gems
	/// in the start's column or row recurse further, so a same-type gem off those lines is listed
	/// but ends its branch.
	/// </summary>
	public void ConstructMatchList(int typeGem, Gem gem, int Xcoord, int Ycoord, ref List<Gem> MatchList)
	{
		if (gem == null)
		{
			return;
		}

		if (gem.typeGem != typeGem) //check same type
		{
			return;
		}

		if (MatchList.Contains(gem))
		{
			return;
		}
		else
		{
			MatchList.Add(gem);
		}

		if ((Xcoord == gem.XCoord) ||  (Ycoord == gem.YCoord))
		{
			foreach (Gem g in gem.Neighbors)
			{
				ConstructMatchList(typeGem, g, Xcoord, Ycoord, ref MatchList);
			}
		}
	}

	/// <summary>
	/// Splits the flood into gems in gem's column (same XCoord) and gems in its row (same YCoord),
	/// and gem itself lands in both. Example with AmountToMatch 3: a gem at (2,5) with same-type
	/// gems at (1,5) and (3,5) gives a row list of 3, which is marked, and a column list of 1,
	/// which is not.
	/// </summary>
	public void FixMatchList(Gem gem, List<Gem> ListToFix) 
	{
		List<Gem> xVals = new List<Gem>();
		List<Gem> yVals = new List<Gem>();

		for (int i = 0; i < ListToFix.Count; i++)
		{
			if (gem.XCoord == ListToFix[i].XCoord)
			{
				xVals.Add(ListToFix[i]);
			}

			if (gem.YCoord == ListToFix[i].YCoord)
			{
				yVals.Add(ListToFix[i]);
			}
		}

		if (xVals.Count >= AmountToMatch)
		{
			isMatched = true;
			for(int i = 0; i < xVals.Count; i++)
			{
				xVals[i].isMatched = true;
			}
		}

		if (yVals.Count >= AmountToMatch)
		{
			isMatched = true;
			for(int i = 0; i < yVals.Count; i++)
			{
				yVals[i].isMatched = true;
			}
		}
	}
	
	/// <summary>
	/// For each marked gem, CreateGem is called, a score popup rises 2 units while fading over 2
	/// seconds and is destroyed when the fade ends. The gem is then lifted 20 units so physics
	/// drops it back. Points are gems cleared times BonusCount: 3 gems at BonusCount 3 add 9, and
	/// BonusCount then becomes 4.
	/// </summary>
	void IsMatchedFunc()
	{
		
		if(isMatched)
		{
			int countMatched = 0;
			for (int i = 0; i < gems.Count; i++)
			{	
				if(gems[i].isMatched)
				{
					countMatched++;
					
					gems[i].CreateGem();
					
					GameObject scUp = Instantiate(scoreUp);
					scUp.transform.position = gems[i].transform.position;
					scUp.GetComponent<Renderer>().material.DOFade(0f, 2f).OnComplete(() => Destroy(scUp));
					dieSoundSources[0].Play();
					scUp.transform.DOMoveY(gems[i].transform.position.y+2, 2f);
					gems[i].transform.position = new Vector3(
					    								gems[i].transform.position.x,
					    								gems[i].transform.position.y + 20,
					    								gems[i].transform.position.z
					    							);
				}
			}
			
			isMatched = false;
			score += countMatched*BonusCount; //прибавка очков к текущему
			if (BonusCount < 10) {BonusCount++;}
				setScore(score);
				addScore();
		}	
	}

	/// <summary>
	/// Removes the button's child Text component and the Button component itself, then shows the
	/// grid object hidden in Start.
	/// </summary>
	public void StartGame(UnityEngine.UI.Button b)
	{
		Destroy(b.GetComponentInChildren<UnityEngine.UI.Text>(), 0f);
		Destroy(b, 0f);
        setka.SetActive(true);
	}
	
	/// <summary>
	/// true makes every gem kinematic so tweens move them without gravity; false hands them back to
	/// physics.
	/// </summary>
	public void TogglePhysics(bool isOn)
	{
		for (int i = 0; i < gems.Count; i++)
		{
			gems[i].GetComponent<Rigidbody2D>().isKinematic = isOn;
		}
	}
	
	/// <summary>
	/// LastGem is the pending selection. The first tap stores it and tapping it again clears it.
	/// Tapping a neighbor starts a swap, with each gem's end point set to the other's position.
	/// Tapping any other gem turns off the old selector and makes the new gem pending.
	/// </summary>
	public void SwapGems(Gem currentGem)
	{
		if (LastGem == null)
		{
			LastGem = currentGem;
		}
		else if (LastGem == currentGem)
		{
			LastGem = null;
		}
		else if(LastGem.isNeighborWith(currentGem))
		{
			gem1Start = LastGem.transform.position;
			gem1End = currentGem.transform.position;
			
			gem2End = LastGem.transform.position;
			gem2Start = currentGem.transform.position;
			StartTime = Time.time;
			
			gem1 = LastGem;
			gem2 = currentGem;
			
			isSwapping = true;
			TogglePhysics(true);
			LastGem.ToggleSelector();
			currentGem.ToggleSelector();
			MoveGem(gem1, gem1End);
			MoveGem(gem2, gem2End);
			moveSound.Play();
		}
		else
		{
			LastGem.ToggleSelector();
			LastGem = currentGem;
		}
	}
	
	/// <summary>
	/// Nothing is cleared or scanned while a swap runs. Otherwise marked gems are cleared, or, once
	/// DetermineBoardState reports a settled board, every gem is rescanned so lines formed by
	/// dropped gems are found. CanSwap is true only while the summed vertical velocity of all gems
	/// lies strictly between -5 and 5.
	/// </summary>
	void Update()
	{
		if (isMatched && !isSwapping)
		{
			IsMatchedFunc();
		}
		else if(!isSwapping)
		{
			if( DetermineBoardState() == false)
			{
				for (int i = 0; i < gems.Count; i++)
				{
					CheckForNearbyMatches(gems[i]);
				}
			}
		}

		VelY = 0f;
		foreach (var v in gems)
		{
			VelY += v.GetComponent<Rigidbody2D>().velocity.y;
		}

		if ((VelY > -5f) && (VelY < 5f))
			CanSwap = true;
		else
			CanSwap = false;
	}
	
	/// <summary>
	/// Returns true while the board is still moving: any gem above local y 4, as after the 20-unit
	/// lift in IsMatchedFunc, or with a vertical speed above 1. An empty gems list counts as
	/// settled.
	/// </summary>
	public bool DetermineBoardState()
	{
		for (int i = 0; i < gems.Count; i++)
		{
			if( gems[i].transform.localPosition.y > 4 )
			{
				return true;
			}
			if( Mathf.Abs(gems[i].GetComponent<Rigidbody2D>().velocity.y) > 1)
			{
				return true;
			}
		}

		return false;
	}
	
	public void CheckForNearbyMatches(Gem g)
	{
		List<Gem> MatchList = new List<Gem>();
		ConstructMatchList(g.typeGem, g, g.XCoord, g.YCoord, ref MatchList);
		FixMatchList(g, MatchList);
	}

	/// <summary>
	/// Over 0.5 seconds the gem tweens to toPos. On completion the swap state ends, physics
	/// resumes, the selection clears and CheckMatch runs. SwapGems starts two tweens, so this
	/// completion runs once for each.
	/// </summary>
	public void MoveGem(Gem GemToMove, Vector3 toPos)
	{
		GemToMove.transform.DOMove(toPos, 0.5f).OnComplete(() =>
   		{
       
			isSwapping = false;
			TogglePhysics(false);
			LastGem = null;
			CheckMatch();
   		});	

	}
	
		void Start()
		{
			InitGui();
            HelpText.text = Localization.getText("rule3row");
			for (int x = 0; x < sizeWidth; x++)
			{
				for (int y = 0; y < sizeHeight; y++)
				{
					// Each copy sits at world position (y, x), so x sets the height and y the
					// horizontal place.
					GameObject block = Instantiate(ElementExample, new Vector3(y, x, 0), Quaternion.identity) as GameObject;

					block.name = y.ToString() + x.ToString() + "block";
					block.transform.parent = Field.transform; //ставим как дочерних объектов поля
					gems.Add(block.GetComponent<Gem>());
				}
			}
        // The grid is found, moved and cached before SetActive(false), because GameObject.Find
        // does not return inactive objects and StartGame needs it later.
        GameObject.Find("setka").transform.localPosition = new Vector3(-2.5f, 0, 0);
        setka = GameObject.Find("setka");
        setka.SetActive(false);
        Invoke("DownBonusCount", 5f);
		}

        void DownBonusCount() 
				{
					if (BonusCount > 3) {BonusCount--;}
					
					Invoke("DownBonusCount", 5f);
				}

        /// <summary>
        /// Maps scr to its share of deltaScore and clamps it to 0.025..0.975, so the bar never
        /// shows fully empty or full. For example, 50 against a deltaScore of 200 gives 0.25.
        /// addScore then applies it.
        /// </summary>
        void setScore(int scr)
		{
			vl = Mathf.InverseLerp(0, deltaScore, scr);
			vl = (vl > 0.025f) ? vl : 0.025f;
			vl = (vl < 0.975f) ? vl : 0.975f;
			addScore();
		}

		/// <summary>
		/// When score reaches deltaScore, the remainder is kept and LvlCharacter rises by one. The
		/// saved Diamonds count grows by the new level, InitMaxScore sets the next threshold and
		/// setScore calls back here. This repeats while the remainder still fills a level, and the
		/// labels and bar are refreshed afterwards.
		/// </summary>
		public void addScore()
		{
		if (score >= deltaScore) 
		{ 
			Debug.Log("score::::::"+score+"   deltaScore::::::"+deltaScore);
			int subs = score-deltaScore;
			lvlUpSound.Play();
			MApplication.instance.profile.LvlCharacter += 1;
			int dm = PlayerPrefs.GetInt("Diamonds") + MApplication.instance.profile.LvlCharacter;
			PlayerPrefs.SetInt("Diamonds", dm);
			Debug.Log("UPLEVEL::adscore:: LvlCharacter::::::"+MApplication.instance.profile.LvlCharacter);
			score = subs;
			InitMaxScore();
			setScore(score);
		}
		   GameObject.Find("lvlTxt").GetComponent<Text>().text =Localization.getText("lvl") +" "+ MApplication.instance.profile.LvlCharacter;
		   GameObject.Find("sl").GetComponent<Text>().text = score.ToString() +"/"+ deltaScore.ToString();
		   MApplication.instance.CurScore = score;
		exp.fillAmount = vl;

		}

        /// <summary>
        /// Drops a copy of the object named happy from y 15 at x -3 to 2, since Random.Range with
        /// int arguments excludes the maximum, and repeats every 90 seconds.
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
			
			/// <summary>
			/// Reads progress from profile.Exp into score, starts the stat timers and wires the
			/// buttons. Each scene-leaving button cancels those timers and writes score back to Exp
			/// first. Sound and music buttons show half transparent while their volume is 0.
			/// </summary>
			protected override void InitGui() 
			{
				base.InitGui();
				MButton sbtn = getButton("soundBtn");
				MButton mbtn = getButton("musicBtn");

			soundBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MSound.volume == 0 ? 0.5f : 1f));
			musicBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MMusic.volume == 0 ? 0.5f : 1f));
				score = MApplication.instance.profile.Exp;
				Invoke("Starvation", 0.1f);
				Invoke("SorrowAndPollution", 0.1f);

				HomeBtn.onDown = (MButton b) =>
				{
					getSound("DownSnd").play();
				};
				
				HomeBtn.onClick = (MButton b) =>
				{
					getSound("UpSnd").play();
					CancelInvoke("Starvation");
					CancelInvoke("SorrowAndPollution");
					MApplication.instance.profile.Exp = score;
					GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("Game");
				};

				PauseBtn.onDown = (MButton b) =>
				{
					getSound("DownSnd").play();
				};
				
				PauseBtn.onClick = (MButton b) =>
				{
					getSound("UpSnd").play();
					MApplication.instance.profile.Exp = score;
					showPause();
				};


				CristalGame.onDown = (MButton b) => {
				getSound("DownSnd").play();

				};

				CristalGame.onClick = (MButton b) => {
				getSound("UpSnd").play();
				CancelInvoke("Starvation");
				CancelInvoke("SorrowAndPollution");
				MApplication.instance.profile.Exp = score;
				GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameCristals");

				};

		
				sbtn.onClick = (MButton b) =>
				{
						float vol = MSound.volume == 0 ? 1 : 0;
						MApplication.instance.profile.soundVolume = vol;
						MSound.volume = vol;
						soundBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MSound.volume == 0 ? 0.5f : 1f));

						getSound("UpSnd").play();
				};

				sbtn.onDown = (MButton b) => 
				{
						getSound("UpSnd").play();
				};

				mbtn.onClick = (MButton b) =>
				{
						float vol = MMusic.volume == 0 ? 1 : 0;
						MApplication.instance.profile.musicVolume = vol;
						MMusic.volume = vol;
				musicBtn.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, (MMusic.volume == 0 ? 0.5f : 1f));
						getSound("UpSnd").play();
				};

				mbtn.onDown = (MButton b) => 
				{
						getSound("UpSnd").play();
						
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
					MApplication.instance.profile.Exp = score;
					GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("YesNoGame");
				};

				Invoke("AddHappy", 5f);
				MApplication.instance.currentLevel = 1;

			Debug.Log(MApplication.instance.profile.LvlCharacter);
				
			HappinessText.text = Localization.getText("happy");
			HungerText.text = Localization.getText("hunger");
			CleannessText.text = Localization.getText("clean");

			InitMaxScore();
			
			setScore(score);
		}
		
		/// <summary>
		/// deltaScore works out to (LvlCharacter+1)*100, since minScore cancels out. At level 3,
		/// minScore is 100+200 = 300, maxScore is 300+400 = 700 and deltaScore is 400. A carried
		/// score that already reaches it raises the level and repeats the check.
		/// </summary>
		void InitMaxScore()
			{
				minScore = 0;
				for(int i=1;i < MApplication.instance.profile.LvlCharacter; i++)
					{ minScore += 100*i; }
				maxScore = minScore + (MApplication.instance.profile.LvlCharacter+1)*100;
				deltaScore = maxScore - minScore;
				Debug.Log("deltaScore:"+deltaScore);
				if (score >= deltaScore) 
				{ 
					Debug.Log(" score::::::"+score+"   deltaScore::::::"+deltaScore);
					int subs = score-deltaScore;
					MApplication.instance.profile.LvlCharacter += 1;
					int dm = PlayerPrefs.GetInt("Diamonds") + MApplication.instance.profile.LvlCharacter;
					PlayerPrefs.SetInt("Diamonds", dm);
					Debug.Log("UPLEVEL:::InitMaxScore::: LvlCharacter::::::"+MApplication.instance.profile.LvlCharacter);
				   GameObject.Find("lvlTxt").GetComponent<Text>().text =Localization.getText("lvl") +" "+ MApplication.instance.profile.LvlCharacter;
					score = subs;
					InitMaxScore();
					setScore(score);
				}
				MApplication.instance.CurScore = score;
			}

		public static CristalGameGravity instance 
		{
			get {
				if (_instance == null)
					_instance = FindObjectOfType<CristalGameGravity>();
				return _instance;
				}
		}

		/// <summary>
		/// Lowers hunger by 0.01 and reschedules itself after TimerSpeed seconds, so its rate
		/// follows SorrowAndPollution.
		/// </summary>
		private void Starvation()
		{
			MApplication.instance.profile.HungerValue -= 0.01f;
			Invoke("Starvation", TimerSpeed);
		}

		/// <summary>
		/// Every 20 seconds lowers happiness and cleanness by 0.01 and reads the bars' fill. The
		/// hunger interval becomes 20 seconds when both bars are above 0.015, 15 when exactly one
		/// is at or below it, and 10 when both are.
		/// </summary>
		private void SorrowAndPollution()
		{
			MApplication.instance.profile.HappinessValue -= 0.01f;
			MApplication.instance.profile.CleannessValue -= 0.01f;

			if((happiness.fillAmount <= 0.015f && cleanness.fillAmount > 0.015f)||
				(cleanness.fillAmount <= 0.015f && happiness.fillAmount > 0.015f)) 
				{ TimerSpeed = 15;}
			else if(happiness.fillAmount <= 0.015f && cleanness.fillAmount <= 0.015f) 
				{ TimerSpeed = 10;}
			else if(happiness.fillAmount > 0.015f && cleanness.fillAmount > 0.015f) 
				{ TimerSpeed= 20;}

			Invoke("SorrowAndPollution", 20f);
		}

		private void showPause()
		{
			if (MPause.shown) { return; }
			MApplication.instance.profile.Exp = MApplication.instance.CurScore;
			Instantiate(pause);
		}
		
		/// <summary>
		/// Saves CurScore*150/1000 as Exp with integer division, so a CurScore of 200 saves 30,
		/// then labels the finish window with text.
		/// </summary>
		private void showFinish(string text)
		{
			if (MFinish.shown) { return; }
			MApplication.instance.profile.Exp = MApplication.instance.CurScore*150/1000;
			GameObject obj = Instantiate(finish);
			MFinish finishScr = obj.GetComponent<MFinish>();
			finishScr.label.text = text;
		}
		
		/// <summary>
		/// On a win, pauses the Music object's audio, stores stars for the current level and
		/// unlocks the next one.
		/// </summary>
		private void Complete(bool complete, int stars)
		{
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
				
		protected override void OnBackClick()
		{
			base.OnBackClick();
			
			if (!MApplication.instance.pause)
				showPause();
		}
	}
