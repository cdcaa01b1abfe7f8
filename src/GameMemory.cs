/*
 * Runs the card-pairing memory mini-game and the pet's mood timers in one scene. resetGame lays
 * out pairs of cards on a grid sized by character level and shuffles them. ShowCards compares each
 * two picks, removes matched pairs, adds experience, and rebuilds the board when it empties.
 * addScore, setScore and InitMaxScore share score, deltaScore and vl to fill the experience bar
 * and to raise LvlCharacter with a diamond reward. Invoke timers that reschedule themselves lower
 * hunger, happiness and cleanliness, decay the match bonus and drop happiness pickups; the
 * scene-switch buttons cancel the two mood timers and save experience before leaving.
 */
using UnityEngine; 
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class GameMemory : MScene
{
	/// <summary>
	/// Experience within the current character level; InitGui replaces this starting value with the
	/// saved profile.Exp.
	/// </summary>
	public int score=1;

    public Text HappinessText;
    public Text HungerText;
    public Text CleannessText;
    public InitLevel BlackBack;

    public MButton PauseBtn;
    public MButton YNGame;
    public MButton CristalGame;
    public MButton HomeBtn;

    public GameObject menu;
    public GameObject pause;
    public GameObject finish;
    public Image exp;

    public GameObject soundBtn;
    public GameObject musicBtn;

    /// <summary>
    /// minScore and maxScore bound the current level; InitMaxScore derives deltaScore from them,
    /// which is the experience needed to level up and always equals (LvlCharacter + 1) * 100.
    /// </summary>
    int minScore;
    int maxScore;
    int deltaScore;

    public Image happiness;
    public Image hunger;
    public Image cleanness;

    public GameObject ElementExample;
    public GameObject Field;
	int[,] board; 
	public Transform[] blocks; 
	public GameObject[] dieEffects; 
	public AudioSource[] dieSoundSources; 
	
	public AudioSource moveSound;
	public int sizeWidth;
	public int sizeHeight;
    /// <summary>
    /// Multiplier used in IsMatchedFunc; it grows by one per match up to 5, and DownBonusCount
    /// pulls it back toward 2 every five seconds.
    /// </summary>
    public int BonusCount = 2;
	/// <summary>
	/// First card of the current pick; null means the next ShowCards call starts a new pair.
	/// </summary>
	public Card LastCard;
    /// <summary>
    /// While true, Update holds off IsMatchedFunc; MoveGem clears it when its tween ends.
    /// </summary>
    public bool isSwapping;
    public float StartTime;
    public bool isMatched;
    public GameObject scoreUp;

    private int TimerSpeed=20; //таймер для шкал настроения
    /// <summary>
    /// Experience-bar fill computed by setScore and kept within 0.025..0.975; addScore copies it to
    /// exp.fillAmount.
    /// </summary>
    float vl;
    public bool sortByLayer=true;
    public List<Card> cards=new List<Card>();
    public bool isOnGravity = true; 
    public int AmountToMatch = 3; 
	void Start () {
        InitGui();
        resetGame();

        // Starts the bonus decay loop, which keeps itself going by rescheduling.
        Invoke("DownBonusCount", 5f);
    }
    private void Awake()
    {
        // Both mood timers keep rescheduling themselves until a scene-switch handler cancels them.
        Invoke("Starvation", 0.1f);
        Invoke("SorrowAndPollution", 0.1f);
        GameObject.Find("blackBack").transform.localPosition = Vector2.zero;
    }

    protected override void InitGui()
    {
        base.InitGui();

        MButton sbtn = getButton("soundBtn");
        MButton mbtn = getButton("musicBtn");


        // A button shows half transparent while its channel is muted.
        soundBtn.GetComponent<Image>().color = new Color(1, 1, 1, MSound.volume == 0 ? 0.5f : 1);
        musicBtn.GetComponent<Image>().color = new Color(1, 1, 1, MMusic.volume == 0 ? 0.5f : 1);

        // Restores experience saved by an earlier visit or by another mini-game.
        score = MApplication.instance.profile.Exp;

        HomeBtn.onDown = delegate (MButton target)
        {
            getSound("DownSnd").play();
        };

        HomeBtn.onClick = delegate (MButton target)
        {
            getSound("UpSnd").play();
            // Cancels the mood timers and stores score in the profile before InitLevel.HideLvl
            // switches scenes.
            CancelInvoke("Starvation");
            CancelInvoke("SorrowAndPollution");
            MApplication.instance.profile.Exp = score;//сохраняем текущий опыт
            GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("Game");
        };

        PauseBtn.onDown = delegate (MButton target)
        {
            getSound("DownSnd").play();
        };

        PauseBtn.onClick = delegate (MButton target)
        {
            getSound("UpSnd").play();
            MApplication.instance.profile.Exp = score;//сохраняем текущий опыт
            showPause();

        };

        CristalGame.onDown = delegate (MButton target)
        {
            getSound("DownSnd").play();
        };

        CristalGame.onClick = delegate (MButton target)
        {
            getSound("UpSnd").play();
            CancelInvoke("Starvation");
            CancelInvoke("SorrowAndPollution");
            // This handler stores CurScore rather than score; addScore and InitMaxScore keep the
            // two equal.
            MApplication.instance.profile.Exp = MApplication.instance.CurScore;//сохраняем текущий опыт
            GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameCristals");

        };

        sbtn.onClick = delegate (MButton target)
        {
            // The toggles react only while the MenuScript on menu reports isShown.
            if (menu.GetComponent<MenuScript>().isShown)
            {
                // Flips between silent (0) and full (1); any nonzero level becomes 0.
                float a = MSound.volume == 0 ? 1 : 0;
                MApplication.instance.profile.soundVolume = a;
                MSound.volume = a;
                soundBtn.GetComponent<Image>().color = new Color(1, 1, 1, MSound.volume == 0 ? 0.5f : 1);
                getSound("UpSnd").play();
            }
        };

        sbtn.onDown = delegate (MButton target)
        {
            if (menu.GetComponent<MenuScript>().isShown)
            {
                getSound("UpSnd").play();
            }
        };

        mbtn.onClick = delegate (MButton target)
        {
            if (menu.GetComponent<MenuScript>().isShown)
            {
                float a = MMusic.volume == 0 ? 1 : 0;
                MApplication.instance.profile.musicVolume = a;
                MMusic.volume = a;
                musicBtn.GetComponent<Image>().color = new Color(1, 1, 1, MMusic.volume == 0 ? 0.5f : 1);
                getSound("UpSnd").play();
            }
        };

        mbtn.onDown = delegate (MButton target)
        {
            if (menu.GetComponent<MenuScript>().isShown)
            {
                getSound("UpSnd").play();
            }
        };

        getButton("ynGame").onDown = delegate (MButton target)
        {
            getSound("DownSnd").play();
        };

        getButton("ynGame").onClick = delegate (MButton target)
        {
            getSound("UpSnd").play();
            CancelInvoke("Starvation");
            CancelInvoke("SorrowAndPollution");
            MApplication.instance.profile.Exp = score;//сохраняем текущий опыт

            GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("YesNoGame");
        };

        HappinessText.text = Localization.getText("happy");
        HungerText.text = Localization.getText("hunger");
        CleannessText.text = Localization.getText("clean");


        // The first happiness pickup falls after 5 seconds, and AddHappy then repeats every 90.
        Invoke("AddHappy", 5f);

        // Fixed level number for this scene, read by Complete when it saves stars.
        MApplication.instance.currentLevel = 1;
        InitMaxScore();
        setScore(score);
    }


    /// <summary>
    /// Columns follow LvlCharacter capped at 5 and rows are always 6, so level 2 gives 12 cards and
    /// level 5 or above gives 30.
    /// </summary>
    private void resetGame()
    {
        sizeWidth = MApplication.instance.profile.LvlCharacter;
        sizeHeight = 6;
        if (sizeWidth > 5)
        {
            sizeWidth = 5;
        }

        int n = 0;
        int j = 0;
        // i picks the row (y = i * 2) and k the column; with sizeHeight 6 the integer term 5 * 6 /
        // 6 is 5, so x runs -5, -3 … 5.
        for (int i = 0; i < sizeWidth; i++)
        {
            for (int k = 0; k < sizeHeight; k++)
            {
                // j counts the cards of the current pair and n is the type, so level 2 yields
                // types 0,0,1,1 … 5,5; n wraps to 0 at the Card's spr length, so large boards
                // reuse types across pairs.
                j++;
                GameObject card = (GameObject)Instantiate(ElementExample, new Vector3(k * 2 - 5 * sizeHeight / 6, i * 2, 0), Quaternion.identity);

                card.name = k.ToString() + i.ToString() + "block";
                Debug.Log(card.name + "  " + n);

                card.transform.parent = Field.transform;
                card.GetComponent<Card>().typeCard = n;
                card.GetComponent<Card>().CreateCard();
                cards.Add(card.GetComponent<Card>());
                if (j == 2)
                {
                    j = 0;
                    n++;
                }
                if (n >= card.GetComponent<Card>().spr.Length)
                    n = 0;

            }
        }

        maxScore = MApplication.instance.profile.LvlCharacter * 1000;


        // Recomputes the thresholds for the current LvlCharacter and refreshes the bar before
        // shuffling.
        InitMaxScore();
        setScore(score);
        shaffleCards();
    }

    /// <summary>
    /// Swaps typeCard between two random cards (w + 1) * (h + 1) times, for example 3 * 7 = 21
    /// swaps at width 2. Each swap keeps the count of every type, so pairs survive, and CreateCard
    /// redraws both cards.
    /// </summary>
    private void shaffleCards()
    {
        int maxCount = (sizeWidth + 1) * (sizeHeight + 1);


        for (int k = 0; k < maxCount; k++)
        {
            Card currentCard = cards[Random.Range(0, cards.Count)];
            Card enemyCard = cards[Random.Range(0, cards.Count)];

            int type = currentCard.typeCard;
            currentCard.typeCard = enemyCard.typeCard;
            enemyCard.typeCard = type;

            currentCard.CreateCard();
            enemyCard.CreateCard();

        }
    }

    void setScore(int scr)
    {
        {
            // Maps score onto 0..1 of deltaScore, so 50 of 200 gives 0.25; the clamp keeps the bar
            // from ever showing fully empty or full.
            vl = Mathf.InverseLerp(0, deltaScore, scr);
            vl = vl > 0.025f ? vl : 0.025f;
            vl = vl < 0.975f ? vl : 0.975f;
            // addScore may level up and call setScore again, recursing until score is below
            // deltaScore.
            addScore();
        }
    }


    void InitMaxScore()
    {
        // minScore becomes 100 * (1 + … + (L - 1)) and maxScore adds (L + 1) * 100, so deltaScore
        // is 200 at level 1 and 400 at level 3.
        minScore = 0;
        
        for (int i = 1; i < MApplication.instance.profile.LvlCharacter; i++)
        {
            minScore += 100 * i;
        }
        maxScore = minScore + (MApplication.instance.profile.LvlCharacter + 1) * 100;
        deltaScore = maxScore - minScore;
        Debug.Log("deltaScore:" + deltaScore);
        // On a level-up the excess experience carries over and PlayerPrefs "Diamonds" grows by the
        // new level number (3 on reaching level 3). The method then recurses, so a large score can
        // climb several levels.
        if (score >= deltaScore)
        {
            Debug.Log(" score::::::" + score + "   deltaScore::::::" + deltaScore);

            int dltScr = score - deltaScore;
            MApplication.instance.profile.LvlCharacter++;

            int diamonds = PlayerPrefs.GetInt("Diamonds");
            diamonds += MApplication.instance.profile.LvlCharacter;
            PlayerPrefs.SetInt("Diamonds", diamonds);

            Debug.Log("UPLEVEL:::InitMaxScore::: LvlCharacter::::::" + MApplication.instance.profile.LvlCharacter);
            GameObject.Find("lvlTxt").GetComponent<Text>().text = Localization.getText("lvl") + " " + MApplication.instance.profile.LvlCharacter;
            score = dltScr;
            InitMaxScore();
            setScore(score);
        }
        MApplication.instance.CurScore = score;
    }

    /// <summary>
    /// Each card flagged isMatched gets a score popup that rises 2 units and fades over 2 seconds
    /// before it is destroyed, and the card is lifted 20 units. Score gains count * BonusCount: two
    /// cards at bonus 3 add 6 and raise the bonus to 4.
    /// </summary>
    void IsMatchedFunc()
    {
        if (isMatched)
        {
            int CardMatched = 0;
            for (int index = 0; index < cards.Count; index++)
            {
                if (cards[index].isMatched)
                {
                    CardMatched++;
                    GameObject scUp = Instantiate(scoreUp);
                    scUp.transform.position = cards[index].transform.position;
                    scUp.GetComponent<Renderer>().material.DOFade(0,2).OnComplete(() =>
                    {
                        Destroy(scUp);
                    });
                    scUp.transform.DOMoveY(cards[index].transform.position.y+2, 2, false);
                    cards[index].transform.position = new Vector3(cards[index].transform.position.x, cards[index].transform.position.y + 20, cards[index].transform.position.z);
                }
            }
            isMatched = false;
            score += (CardMatched * BonusCount);
            Debug.Log("score:" + score);
            if (BonusCount < 5)
                BonusCount++;
            setScore(score);
            addScore();
            MApplication.instance.CurScore = score;
        }
    }

    /// <summary>
    /// The first pick is remembered, and picking it again cancels. An equal typeCard destroys both
    /// cards, adds 4 and rebuilds the board once the list is empty. Different types toggle both
    /// selectors and reset the pick.
    /// </summary>
    public void ShowCards(Card currentCard)
    {
        if (LastCard == null)
        {
            LastCard = currentCard;
        }
        else
        {
            if (LastCard == currentCard)
            {
                LastCard = null;
                return;
            }
            if (LastCard.typeCard == currentCard.typeCard)
            {
                cards.Remove(LastCard);
                cards.Remove(currentCard);
                Destroy(LastCard.gameObject, 0);
                Destroy(currentCard.gameObject, 0);
                LastCard = null;
                score += 4;
                setScore(score);
                if (cards.Count == 0)
                {

                	resetGame();
                }
            }
            else
            {
                LastCard.ToggleSelector();
                currentCard.ToggleSelector();
                LastCard = null;
            }
        }    
    }

    void Update()
    {
        if (isMatched && !isSwapping)
        {
            IsMatchedFunc();
        }
    }


    /// <summary>
    /// Tweens the gem to toPos over one second; on completion isSwapping and LastCard are cleared,
    /// so Update can score again and the next pick starts fresh.
    /// </summary>
    public void MoveGem(Gem GemToMove, Vector3 toPos)
    {
        GemToMove.transform.DOMove(toPos, 1).OnComplete(() =>
        {
            isSwapping = false;
            LastCard = null;
        });
        
    }

    /// <summary>
    /// Lowers BonusCount by one every 5 seconds and never below 2.
    /// </summary>
    void DownBonusCount()
    {
        if (BonusCount > 2)
            BonusCount--;
        Invoke("DownBonusCount", 5f);
    }

    /// <summary>
    /// When score reaches deltaScore, the level rises, diamonds are added, the thresholds are
    /// recomputed and the excess is kept. The method then writes "lvlTxt" and the "sl" label (for
    /// example "30/300") and mirrors score into CurScore.
    /// </summary>
    public void addScore()
    {
        if (score >= deltaScore)
        {                       
            Debug.Log("score::::::" + score + "   deltaScore::::::" + deltaScore);

            int dltScr = score - deltaScore;
            MApplication.instance.profile.LvlCharacter++;

            int diamonds = PlayerPrefs.GetInt("Diamonds");
            diamonds += MApplication.instance.profile.LvlCharacter;
            PlayerPrefs.SetInt("Diamonds", diamonds);

            Debug.Log("UPLEVEL::adscore:: LvlCharacter::::::" + MApplication.instance.profile.LvlCharacter);
            score = dltScr;
            InitMaxScore();

            setScore(score);        
        }

        GameObject.Find("lvlTxt").GetComponent<Text>().text = Localization.getText("lvl") + " " + MApplication.instance.profile.LvlCharacter;
        GameObject.Find("sl").GetComponent<Text>().text = score.ToString() + "/" + deltaScore.ToString(); 
        MApplication.instance.CurScore = score;
        exp.fillAmount = vl;
    }


    void AddHappy() //добавление счастья
    {
        
        GameObject happy = Instantiate(GameObject.Find("Happy25")); // смайлик счастья
        float x =Random.Range(-3, 3); //может выпадать с X = от -3 до 2
        happy.transform.position = new Vector3(x, 15, 0); //выскакивает на Y = 15

        if (happy.GetComponent<Rigidbody2D>() != null) //появление смайлика
        {
            happy.GetComponent<Rigidbody2D>().gravityScale = 1; //скорость его движения
        }
        // Reschedules itself every 90 seconds.
        Invoke("AddHappy", 90);
    }


    static GameMemory _instance;

    /// <summary>
    /// Finds the scene's GameMemory on first access and caches it.
    /// </summary>
    public static GameMemory instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameMemory>();
            }
            //get current instance
            return _instance;
        }
    }

    void Starvation()//падение голода с течением времени
    {
        MApplication.instance.profile.HungerValue -= 0.01f;
        // The delay is read on each tick, so a TimerSpeed changed by SorrowAndPollution applies
        // from the next call.
        Invoke("Starvation", TimerSpeed);
    }

    void SorrowAndPollution()//падение счастья и чистоты с течением времени
    {
        MApplication.instance.profile.HappinessValue -= 0.01f;
        MApplication.instance.profile.CleannessValue -= 0.01f;

        // Reads the bar images, not the profile values. One bar at or under 0.015 makes hunger
        // fall every 15 s, both make it fall every 10 s, and neither restores 20 s.
        if ((happiness.fillAmount <= 0.015f && cleanness.fillAmount > 0.015f) || (cleanness.fillAmount <= 0.015f && happiness.fillAmount > 0.015f))
            TimerSpeed = 15;
        else if ((happiness.fillAmount <= 0.015f && cleanness.fillAmount <= 0.015f))
            TimerSpeed = 10;
        else if ((happiness.fillAmount > 0.015f && cleanness.fillAmount > 0.015f))
            TimerSpeed = 20;

        // Happiness and cleanliness always drop every 20 seconds.
        Invoke("SorrowAndPollution", 20);
    }

    private void showPause()
    {
        if (MPause.shown)
        {
            return;
        }

        MApplication.instance.profile.Exp = MApplication.instance.CurScore;

        Instantiate(pause);
    }

    private void showFinish(string text)
    {
        if (MFinish.shown)
        {
            return;
        }

        MApplication.instance.profile.Exp = MApplication.instance.CurScore * 150 / 1000;

        GameObject obj = Instantiate(finish);
        MFinish f = obj.GetComponent<MFinish>();
        f.label.text = text;        
    }

    /// <summary>
    /// On a win it pauses the object named Music if present, saves stars for currentLevel and
    /// unlocks currentLevel + 1.
    /// </summary>
    private void Complete(bool complete, int stars)
    {
        showFinish(Localization.getText(complete ? "win" : "lose"));

        if (complete)
        {
            
            if (GameObject.Find("Music"))
            {
                GameObject.Find("Music").GetComponent<AudioSource>().Pause();
            }
            MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
            MApplication.instance.profile.levels = MApplication.instance.currentLevel + 1;
        }
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        // Back opens the pause screen only when the application is not already paused.
        if (!MApplication.instance.pause)
        {
            showPause();
        }
    }
}
