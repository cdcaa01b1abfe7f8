/*
 * Runs the main pet-care scene: Start wires every button on the shared SceneGame view and model,
 * lowers the stored hunger, happiness and cleanness values, and starts the recurring timers with
 * Invoke. Starvation and SorrowAndPollution each schedule their own next call, and the delay comes
 * from MModel.TimerSpeed, which SorrowAndPollution sets from how low the bars are. When the hunger
 * bar nearly empties, Complete shows the finish popup, refills the stats and can lower the
 * character level. The food button either plays a rewarded ad or drops an apple and restarts the
 * eatTimerFunc countdown. ShowNewsPanel moves a tutorial state in MModel.CurStepHelp from "none"
 * through "eat" and "clean" to "play". The other methods slide panels with DOTween and store the
 * pony's chosen sprites and colors in the model.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

namespace MVC.Main{
    /// <summary>
    /// Контроллер сцены.
    /// Контролер занимается непосредственно логикой сцены. Код внутри
    /// всех методов выполняется по мере выполнения игры.
    /// </summary>
	public class MainController :  MonoBehaviour {
		// Ссылки на вью и модель
		MainView MView;
		/// <summary>
		/// Both fields are assigned in Start from SceneGame, and nearly every method below reads
		/// them, so calling those methods before Start has run would dereference null.
		/// </summary>
		MainModel MModel;
        //функция проверки уровней по степени доступа
        //Игры разблокированы по лвлу?
        private void UnlockGames()
        {
            // Level thresholds: 0 shows the yes/no game, 3 the memory game, 5 the crystal game and
            // 10 the gravity game. At level 4, for example, two buttons appear. The method only
            // turns buttons on and never off, so it brings back the game buttons that showHelp
            // hides.
            if (MApplication.instance.profile.LvlCharacter >= 0) { SceneGame.view.ynGame.gameObject.SetActive(true); }
            if (MApplication.instance.profile.LvlCharacter >= 3) { SceneGame.view.MemoryGame.gameObject.SetActive(true); }
            if (MApplication.instance.profile.LvlCharacter >= 5) { SceneGame.view.cristalGame.gameObject.SetActive(true); }
            if (MApplication.instance.profile.LvlCharacter >= 10) { SceneGame.view.GravityGame.gameObject.SetActive(true); }
        }

        //уведомления.раз в сутки выводит рандомное уведомление о состоянии тамагочи.
        void Start()
        {
            // The "Notification" key defaults to "No", so the repeating notification is scheduled
            // once and then skipped on later starts until PlayerPrefs are cleared.
            if (PlayerPrefs.GetString("Notification", "No")=="No")
            {
               
                string NotificationText=string.Empty;
                // The integer Random.Range excludes its upper bound, so results are 0 to 3. The
                // default case takes 3, which gives "feedme" two chances in four.
                switch (Random.Range(0, 4))
                {
                    case 0:
                        NotificationText = Localization.getText("feedme");
                        break;
                    case 1:
                        NotificationText = Localization.getText("cleanme");
                        break;
                    case 2:
                        NotificationText = Localization.getText("playme");
                        break;
                    default:
                        NotificationText = Localization.getText("feedme");
                        break;
                }

               
                // The two 86400 arguments equal one day in seconds, which matches the once-a-day
                // reminder text chosen above.
                LocalNotification.SendRepeatingNotification(1, 86400, 86400, "My Best Friend Pony", NotificationText, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
                PlayerPrefs.SetString("Notification","Yes");
            }
			// MView and MModel are only usable from this point on, so any code that touches them
			// has to stay below these two lines.
			MView = SceneGame.view;
			MModel = SceneGame.model;
            MView.AdminBtn.gameObject.SetActive(true);
            MView.AdminBtn.onClick.AddListener(delegate { MView.AdminPanel.SetActive(true); });


            MModel.DiamondsCount.text = MModel.Diamonds.ToString();

			MView.Pony.HideShowClean(false);

			MApplication.instance.CurScore = MApplication.instance.profile.Exp;
			MApplication.instance.profile.Exp =  MApplication.instance.CurScore;

			MModel.lvlTxt.text = Localization.getText("lvl")+" "+MApplication.instance.profile.LvlCharacter;

            //таймер отсчета кнопки еды
			Invoke("eatTimerFunc", 1f);

			// The apple icon stays hidden until eatTimerFunc finds the countdown at zero and shows
			// it again.
			MView.AppleImage.gameObject.SetActive(false);

            //подсказки
            if(MModel.CurStepHelp=="none") Invoke("showHelp", 0.5f);

            //разлочка игр
            UnlockGames();
		    
           //голод наступает постепенно
            if(MApplication.instance.profile.HungerValue>0.2f) MApplication.instance.profile.HungerValue-=0.1f;
			// Each scene start lowers the stored stats once, but only above a floor. Hunger above
			// 0.2 drops by 0.1, and happiness and cleanness above 0.1 drop by 0.05. For example,
			// happiness 0.12 becomes 0.07, while 0.08 is left as it is.
			if(MApplication.instance.profile.HappinessValue>0.1f) MApplication.instance.profile.HappinessValue-=0.05f;
			if(MApplication.instance.profile.CleannessValue>0.1f) MApplication.instance.profile.CleannessValue-=0.05f;

			// Both decay loops start after 0.1 s and then keep rescheduling themselves. The game
			// buttons below cancel both before handing off to the level change.
			Invoke("Starvation", 0.1f);
			Invoke("SorrowAndPollution", 0.1f);

			// At half cleanness or more, the four dirt sprites start fully transparent. Otherwise
			// they keep their alpha until SorrowAndPollution sets it from the bar.
			if(MView.cleanness.fillAmount>=0.5f){
				for(int i=0;i<4;i++) {
					MView.Pony.Dirts[i].color=new Color(1f,1f,1f,0f);
				}
			}

			MButton soundBtn=MView.soundBtn.GetComponent<MButton>();
			MButton musicBtn=MView.musicBtn.GetComponent<MButton>();
			// Each icon is drawn at half alpha while its volume is 0 and fully opaque otherwise,
			// so the icon doubles as a mute indicator.
			MView.soundBtn.GetComponent<Image>().color=new Color(1f,1f,1f,MSound.volume==0f ? 0.5f : 1f);
			MView.musicBtn.GetComponent<Image>().color=new Color(1f,1f,1f,MMusic.volume==0f ? 0.5f : 1f);

			soundBtn.onClick=delegate (MButton a) {
				// Toggle: a volume of 0 becomes 1, and any other value becomes 0, so a partial
				// volume such as 0.5 is muted on the first click. The new value is written to the
				// profile as well as to the static volume.
				float volume=(MSound.volume==0f) ? 1 : 0;
				MApplication.instance.profile.soundVolume=volume;
				MSound.volume=volume;
				MView.soundBtn.GetComponent<Image>().color=new Color(1f,1f,1f,MSound.volume==0f ? 0.5f : 1f);
				// The sound indices follow one pattern throughout the file: msounds[1] plays on
				// click and msounds[2] on press-down.
				MView.msounds[1].play();
			};
			musicBtn.onClick=delegate (MButton a) {
				float volume=(MMusic.volume==0f) ? 1 : 0;
				MApplication.instance.profile.musicVolume=volume;
				MMusic.volume=volume;
				MView.musicBtn.GetComponent<Image>().color=new Color(1f,1f,1f,MMusic.volume==0f ? 0.5f : 1f);
				MView.msounds[1].play();
			};
			// Press-down handlers only give audio feedback; the real action of each button runs in
			// its onClick.
			soundBtn.onDown=delegate (MButton a) {
				MView.msounds[2].play();
			};
			musicBtn.onDown=delegate (MButton a) {
				MView.msounds[2].play();
			};
            
            MView.PauseBtn.onDown=delegate (MButton a) {
                MView.msounds[2].play();
            };
            MView.cristalGame.onDown = delegate(MButton a) {
                MView.msounds[2].play();
            };
            MView.ynGame.onDown = delegate(MButton a) {
                MView.msounds[2].play();
            };
            MView.GravityGame.onDown = delegate(MButton a) {
                MView.msounds[2].play();
            };
            MView.MemoryGame.onDown = delegate(MButton a) {
                MView.msounds[2].play();
            };


            MView.newsPanelBtnClose.onClick.AddListener(delegate
            {
                HideNewsPanel();

            });
            MView.InAppBtn.transform.GetChild(0).GetComponent<Text>().text = Localization.getText("shop");
            MView.InAppBtn.onClick.AddListener(delegate
            {
                ShowInAppMenu();
            });

            // Checking isPlaying first stops repeated taps from restarting the happy sound before
            // it finishes.
            MView.HappySoundBtn.onClick.AddListener(delegate { if (MView.msounds[6].isPlaying()==false) MView.msounds[6].play(); });

            MView.PauseBtn.onClick=delegate (MButton a) {
				MView.msounds[1].play();
				showPause();
			};

            MView.CodeIcon.onClick.AddListener(delegate
            {
                // The code panel opens only while this key is not "used". Once it is used, the
                // next tap destroys the icon instead. The EatMe handler below also sets the key to
                // "used".
                if(PlayerPrefs.GetString("PikabuCode", string.Empty)!="used")
               ShowCodeMenu();
                else
                {
                    Destroy(MView.CodeIcon.gameObject, 0f);
                }
            });
			//выбор игр
			MView.ynGame.onClick=delegate (MButton a) {
				// Every game button follows the same steps: click sound, cancel both decay loops,
				// then pass the target scene name to HideLvl on the "blackBack" object. The loops
				// are cancelled so they stop running during the transition.
				MView.msounds[1].play();
				CancelInvoke("Starvation");
                CancelInvoke("SorrowAndPollution");
                GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("YesNoGame");
			};
			
			MView.cristalGame.onClick=delegate (MButton a) {
				MView.msounds[1].play();
				CancelInvoke("Starvation");
                CancelInvoke("SorrowAndPollution");
				GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameCristals");
				};
			
			MView.GravityGame.onClick=delegate (MButton a) {
			MView.msounds[1].play();
			CancelInvoke("Starvation");
            CancelInvoke("SorrowAndPollution");
            GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("CristalGameGravity");
			};
			
			MView.MemoryGame.onClick=delegate (MButton a) {
				MView.msounds[1].play();
				CancelInvoke("Starvation");
                CancelInvoke("SorrowAndPollution");
                GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("GameMemory");
			};

			//обработка кнопок подсказки
			MView.helpWindows[0].onClick=delegate (MButton a) {
				// Window 0 only closes. Windows 1 and 2 also record their tutorial step in
				// CurStepHelp, so the next ShowNewsPanel call continues from that step.
				MView.helpWindows[0].gameObject.SetActive(false);
			};
			MView.helpWindows[1].onClick=delegate (MButton a) {
				MModel.CurStepHelp="eat";
				MView.helpWindows[1].gameObject.SetActive(false);
			};
			MView.helpWindows[2].onClick=delegate (MButton a) {
				MModel.CurStepHelp="clean";
				MView.helpWindows[2].gameObject.SetActive(false);
			};
			MView.helpWindows[3].onClick=delegate (MButton a) {
				MModel.CurStepHelp="play";
				MView.helpWindows[3].gameObject.SetActive(true);
			};
			MView.hideBtn.onDown=delegate (MButton a) {
				MView.msounds[2].play();
			};
			// The hide button closes the last hint and calls hideColorHelper, which saves the
			// selected color before clearing the selection.
			MView.hideBtn.onClick=delegate (MButton a) {
				MView.msounds[0].play();
				MView.helpWindows[3].gameObject.SetActive(false);
				hideColorHelper();
			};

			//обработчик кнопки мытья
			MView.CleanUp.onClick=delegate (MButton a) {
				
				// Cleaning turns on the four clean effects and plays sound 4. After 6 seconds
				// finishClean hides the effects and raises cleanness. Each click schedules its own
				// finishClean call.
				for(int i=0;i<4;i++) SceneGame.view.Pony.Clean[i].gameObject.SetActive(true);
				MView.msounds[1].play();
				MView.helpWindows[0].gameObject.SetActive(false);
				MView.helpWindows[1].gameObject.SetActive(false);
				MView.helpWindows[2].gameObject.SetActive(false);
				MView.msounds[4].play();
				Invoke("finishClean", 6);
			};
            MView.EatMe.onClick = delegate(MButton a)
		    {
                // This key is written on every tap, so it also decides the code icon's behavior
                // and the cooldown length chosen below.
                PlayerPrefs.SetString("PikabuCode", "used");
				MView.helpWindows[0].gameObject.SetActive(false);
				MView.helpWindows[1].gameObject.SetActive(false);
                // The button stays disabled until HandleShowResult or the end of the eatTimerFunc
                // countdown turns it back on.
                MView.EatMe.GetComponent<Button>().interactable =false;
                Debug.Log("rewardedVideo:" + Advertisement.IsReady("rewardedVideo"));
                // The ad path is taken only while a cooldown is still running and the
                // "rewardedVideo" placement is ready. At zero the apple is free. If the timer is
                // nonzero and no ad is ready, neither branch runs, and the button waits for
                // eatTimerFunc to re-enable it.
                if(Advertisement.IsReady("rewardedVideo")&&MModel.EatTimer!=0)
                {
                    ShowOptions options = new ShowOptions();
                    options.resultCallback = HandleShowResult;
                    Advertisement.Show("rewardedVideo", options);

                }
                else
                if (MModel.EatTimer == 0)
                {
                    
                    // Clones the scene object named "apple" and places it at y 15 with an integer
                    // x from -3 to 2. Its gravityScale is set to 1 only when it has a Rigidbody2D,
                    // so that it falls.
                    GameObject newAppleBuy = Instantiate(GameObject.Find("apple"));
                    
                    newAppleBuy.transform.position = new Vector3(Random.Range(-3, 3), 15, 0);
                    if (newAppleBuy.GetComponent<Rigidbody2D>() != null)
                        {
                            newAppleBuy.GetComponent<Rigidbody2D>().gravityScale = 1;
                        }
                        MView.msounds[1].play();
                        // Cooldown length: 30 seconds while the key is not "used", otherwise 5.
                        if(PlayerPrefs.GetString("PikabuCode", string.Empty)!="used") 
                        MModel.EatTimer=30;
                        else 
                        MModel.EatTimer = 5;
                        MModel.EatText.gameObject.SetActive(true);
                        MModel.EatText.text = MModel.EatTimer.ToString();
                        MView.AppleImage.gameObject.SetActive(false);
                        // Cancelling before re-invoking keeps a single countdown chain. Two chains
                        // would each decrement EatTimer every second.
                        CancelInvoke("eatTimerFunc");
                        Invoke("eatTimerFunc", 1f);
                    }
			};
            MView.HappinessText.text = Localization.getText("happy");
            MView.HungerText.text = Localization.getText("hunger");
            MView.CleannessText.text = Localization.getText("clean");

			MView.Pony.openEyes();
		}

        public void ShowCodeMenu()
        {
            // Panels slide to 12 units above NewsPanelDot over 1 second and slide out to y -20.
            // The confirm and shop menus use the same positions, while the news panel stops at the
            // dot itself.
            MView.CodePanel.transform.DOMoveY(MView.NewsPanelDot.transform.position.y + 12, 1, false);
        }


        public void HideCodeMenu()
        {
            MView.CodePanel.transform.DOMoveY(-20, 1, false);
        }


        //колбэк обработки просмотра рекламы
        private void HandleShowResult(ShowResult result)
        {
            // Only Finished drops an apple, in the same way as the free path. EatTimer is not
            // touched here, so a running countdown continues. Every result re-enables the button
            // after the switch.
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    GameObject newAppleBuy = Instantiate(GameObject.Find("apple"));

                    newAppleBuy.transform.position = new Vector3(Random.Range(-3, 3), 15, 0);
                    if (newAppleBuy.GetComponent<Rigidbody2D>() != null)
                    {
                        newAppleBuy.GetComponent<Rigidbody2D>().gravityScale = 1;
                    }
                    MView.msounds[1].play();
                    MView.EatMe.GetComponent<Button>().interactable = true;
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
            MView.EatMe.GetComponent<Button>().interactable = true;
        }
		//изменение элементов пони
        public void CreateNewStylePony(GameObject SElem,string NameObj)
        {
            // Dispatches on the clicked object's name. Each case loads a base sprite from
            // Resources "art/elems/" plus suffixed variants, adds the element to selectedElem and
            // stores the name in the model. For "hair0" with NameObj "a", it loads "art/elems/a"
            // and "art/elems/a-0". Unknown names change nothing.
            switch (SElem.name)
            {
                case "hair0":

                    MView.ElementsHair[0].sprite = Resources.Load<Sprite>("art/elems/" + NameObj);
                    MView.ElementsHair[1].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-0");
                    MView.selectedElem.Add(SElem);
                    MModel.HairMain=NameObj;
                    break;
                case "eyes_4":
                    MView.ElementsEyes[0].sprite = Resources.Load<Sprite>("art/elems/" + NameObj);
                    MView.ElementsEyes[2].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-1");
                    MView.ElementsEyes[3].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-0");
                    MView.ElementsEyes[4].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-2");
                    MView.selectedElem.Add(SElem);
                    MModel.eyes=NameObj;
                    break;
                case "body":
                    MView.ElementsBody[0].sprite = Resources.Load<Sprite>("art/elems/" + NameObj);
                    MView.ElementsBody[1].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-0");
                    MView.ElementsBody[2].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "_b");
                    MView.ElementsBody[3].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "_b-0");
                    MView.selectedElem.Add(SElem);
                    // The body case adds two more objects to selectedElem. colorSaver reads only
                    // the first entry, so the first element added decides which color field is
                    // saved.
                    MView.selectedElem.Add(MView.ElementsBody[0].gameObject);
                    MView.selectedElem.Add(MView.ElementsBody[3].gameObject);
                    MModel.wings=NameObj;
                    break;
                case "tail0":
                    MView.ElementsTail[0].sprite = Resources.Load<Sprite>("art/elems/" + NameObj);
                    MView.ElementsTail[1].sprite = Resources.Load<Sprite>("art/elems/" + NameObj + "-0");
                    MView.selectedElem.Add(SElem);
                    MModel.tail=NameObj;
                    break;
                default:
                    break;
            }
        }
		//таймер отсчета кнопки еды
		void eatTimerFunc()//отсчет таймера еды
		{
			// Shows the value, decrements it and reschedules one second later. Starting from 3,
			// the text reads 3, 2, 1. On the fourth tick the timer is 0, so the apple icon
			// returns, the text hides and the button is re-enabled.
			if(MModel.EatTimer>=1){
				MModel.EatText.text=MModel.EatTimer.ToString();
				MModel.EatTimer--;
				Invoke("eatTimerFunc", 1f);
			}else{
				MView.AppleImage.gameObject.active=true;
				MModel.EatText.gameObject.SetActive(false);
                MView.EatMe.GetComponent<Button>().interactable = true;
			}
		}
		//полное завершение мытья
        public void finishClean()
        {
			for(int i=0;i<4;i++) {
				MView.Pony.Dirts[i].DOColor(new Color(1f,1f,1f,0f), 1f);
			}
			// Each finished clean adds 0.25, so 0.4 becomes 0.65. Image.fillAmount is clamped by
			// Unity to 0..1, so 0.9 ends at 1.
			if(MView.cleanness.fillAmount<1f) MView.cleanness.fillAmount+=0.25f;
			else MView.cleanness.fillAmount=1f;
			// The profile value is copied from the bar, so the bar and the stored cleanness agree
			// after cleaning.
			MApplication.instance.profile.CleannessValue=MView.cleanness.fillAmount;
			MView.Pony.Clean[0].gameObject.SetActive(false);
			MView.Pony.Clean[1].gameObject.SetActive(false);
			MView.Pony.Clean[2].gameObject.SetActive(false);
			MView.Pony.Clean[3].gameObject.SetActive(false);
			MView.helpWindows[2].gameObject.SetActive(false);
			MView.helpWindows[3].gameObject.SetActive(true);
            // Asks the player to play only while the tutorial has not reached "play". Calling
            // ShowNewsPanel here also advances the tutorial by one step.
            if (SceneGame.model.CurStepHelp!="play")
            ShowNewsPanel(Localization.getText("playme"));
		}
        //Обработка подсказок
		private void showHelp() {
			// First tutorial run: hides the action and game buttons and shows hint 0.
			// ShowNewsPanel, still in state "none", then shows EatMe with hint 1. CleanUp returns
			// at the "eat" step, and the games return through UnlockGames at the "clean" step.
			MView.EatMe.gameObject.SetActive(false);
			MView.ynGame.gameObject.SetActive(false);
			MView.CleanUp.gameObject.SetActive(false);
			MView.cristalGame.gameObject.SetActive(false);
			MView.GravityGame.gameObject.SetActive(false);
			MView.MemoryGame.gameObject.SetActive(false);
			MView.helpWindows[0].transform.Find("txt").GetComponent<Text>().text=Localization.getText("info1");
			MView.helpWindows[0].gameObject.SetActive(true);
			ShowNewsPanel(Localization.getText("feedme"));
		}
        //Выводим меню для покупки аксессуароа. Аксессуар мы покупаем за алмазы. 
        public void ShowConfirmMenu(Sprite Sp,lockerScript item,int unlockLvl,string nameitem)
        {
            MView.ConfirmMenu.transform.Find("ConfirmTxt").GetComponent<Text>().text = Localization.getText("unlock");

             Button confirm = MView.ConfirmMenu.transform.Find("ConfirmBtn").GetComponent<Button>();
            MView.ConfirmMenu.transform.Find("newsImage").GetComponent<Image>().sprite=Sp;
            MView.ConfirmMenu.transform.Find("price").GetComponent<Text>().text = unlockLvl.ToString();

            //Выводим требуемый лвл и текущую стоимость
            MView.ConfirmMenu.transform.Find("price2").GetComponent<Text>().text = "/ " + Localization.getText("lvl") + " " + unlockLvl.ToString();

            // The price equals unlockLvl in diamonds. With 4 diamonds and a price of 5, the button
            // component is disabled and greyed, so it cannot be clicked.
            if(MModel.Diamonds<unlockLvl)
            {
                confirm.enabled = false;
                confirm.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            }
            else
            {
                confirm.enabled = true;
                confirm.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1);
            }

            // The same ConfirmBtn and CloseBtn are reused for every item. Clearing their listeners
            // first keeps earlier items' purchase delegates from firing again.
            confirm.onClick.RemoveAllListeners();
            // The purchase subtracts the price, destroys the lock object, records the item name in
            // the model and slides the menu away.
            confirm.onClick.AddListener(delegate { MModel.Diamonds-=unlockLvl;
            
            
            Debug.Log("удалил защиту "+item.name);
            
            Destroy(item.gameObject);
            MModel.RecordItem(nameitem);
            HideConfirmMenu(); });


            
            Button closeBtn = MView.ConfirmMenu.transform.Find("CloseBtn").GetComponent<Button>();
            closeBtn.onClick.RemoveAllListeners();
            closeBtn.onClick.AddListener(delegate { HideConfirmMenu(); });
            MView.ConfirmMenu.transform.DOMoveY(MView.NewsPanelDot.transform.position.y + 12, 1, false);
        }

        public void HideConfirmMenu()
        {
            MView.ConfirmMenu.transform.DOMoveY(-20, 1, false);
        }


        //встроенные покупки


        public void ShowInAppMenu()
        {
            // Fills the four package labels from localized text with fixed diamond amounts and
            // price strings. This method only displays them.
            MView.InAppMenu.transform.Find("shop").GetComponent<Text>().text = Localization.getText("shop");
            MView.InAppMenu.transform.Find("NewsTxt15").GetComponent<Text>().text = Localization.getText("buyShop") + " 15 " + Localization.getText("diamonds") + "\n0.99$";
            MView.InAppMenu.transform.Find("NewsTxt75").GetComponent<Text>().text = Localization.getText("buyShop") + " 75 " + Localization.getText("diamonds") + "\n3.99$";
            MView.InAppMenu.transform.Find("NewsTxt225").GetComponent<Text>().text = Localization.getText("buyShop") + " 225 " + Localization.getText("diamonds") + "\n10$";
            MView.InAppMenu.transform.Find("NewsTxt1000").GetComponent<Text>().text = Localization.getText("buyShop") + " 1000 " + Localization.getText("diamonds") + "\n30$";
            MView.InAppMenu.transform.DOMoveY(MView.NewsPanelDot.transform.position.y + 12, 1, false);
        }

        public void HideInAppMenu()
        {
            MView.InAppMenu.transform.DOMoveY(-20, 1, false);
        }

        public void HideNewsPanel()
        {
            MView.newsPanel.transform.DOMoveY(-20, 1, false);
        }
		public void ShowNewsPanel(string NewsText){
			
            MView.newsPanel.transform.Find("NewsTxt").GetComponent<Text>().text = NewsText;
            MView.newsPanel.transform.DOMoveY(MView.NewsPanelDot.transform.position.y, 1, false);
			// Each call moves the tutorial forward one step: "none" to "eat" (hint 1, EatMe),
			// "eat" to "clean" (hint 2, CleanUp), "clean" to "play" (hint 3, UnlockGames). Any
			// other state is set to "play".
			switch (SceneGame.model.CurStepHelp)
            {
				case "none":
					SceneGame.view.helpWindows[1].transform.Find("txt").GetComponent<Text>().text=Localization.getText("info2");
					SceneGame.view.helpWindows[1].gameObject.SetActive(true);
					SceneGame.view.EatMe.gameObject.SetActive(true);
					SceneGame.model.CurStepHelp="eat";
                    break;
				case "eat":
					SceneGame.view.helpWindows[1].gameObject.SetActive(false);
					SceneGame.view.helpWindows[2].transform.Find("txt").GetComponent<Text>().text=Localization.getText("info3");
					SceneGame.view.helpWindows[2].gameObject.SetActive(true);
					SceneGame.view.CleanUp.gameObject.SetActive(true);
					SceneGame.model.CurStepHelp="clean";
                    break;
				case "clean":
					SceneGame.view.helpWindows[1].gameObject.SetActive(false);
					SceneGame.view.helpWindows[2].gameObject.SetActive(false);
					SceneGame.view.helpWindows[3].gameObject.SetActive(true);
                    UnlockGames();
					SceneGame.model.CurStepHelp="play";
                    break;
                 default:
                    SceneGame.model.CurStepHelp="play";
                    break;
            }
        }
		//окраска пони
		public void colorSaver() {
			// Only the first selected element matters: "body" and "wings0" both write BodyColor.
			// An empty list saves nothing.
			if(SceneGame.view.selectedElem.Count>0) {
				
				switch (SceneGame.view.selectedElem[0].name) {
				case "body":
					SceneGame.model.BodyColor = MView.panelColorChanger.GetComponent<ColorSelect>().selectedColor;

					break;
				case "wings0":
					SceneGame.model.BodyColor = MView.panelColorChanger.GetComponent<ColorSelect>().selectedColor;
					break;
				case "hair0":
					SceneGame.model.HairColor = MView.panelColorChanger.GetComponent<ColorSelect>().selectedColor;
					break;
				case "eyes_4":
					SceneGame.model.EyesColor = MView.panelColorChanger.GetComponent<ColorSelect>().selectedColor;
					break;
				case "tail0":
					SceneGame.model.TailColor = MView.panelColorChanger.GetComponent<ColorSelect>().selectedColor;
					break;
				default:
					break;
				}				
			}
		}
		
		
		
		private string decToHex(int n) {
			// "X2" gives at least two uppercase hex digits: 10 becomes "0A" and 255 becomes "FF".
			// Values above 255 produce more digits.
			return n.ToString("X2");
		}
		
		public string rgb2hex(int r, int g, int b) {
			string hex="";
			// The channels are joined without a separator, so (255, 128, 0) gives "FF8000".
			hex+=r.ToString("X2").ToUpper()+g.ToString("X2").ToUpper()+b.ToString("X2").ToUpper();
			return hex;
		}

		public void showColorHelper(){
			MView.panelColor.GetComponent<colorPanelScript>().Show();
		}
		public void hideColorHelper() {
			// The girl and the pony slide back to x 0 over 1 second. colorSaver must run before
			// Clear, because it reads selectedElem[0].
			SceneGame.view.girl.gameObject.transform.DOMoveX(0,1,false);
			colorSaver();
			SceneGame.view.selectedElem.Clear();
			SceneGame.view.Pony.gameObject.transform.DOMoveX(0,1,false);
			MView.panelColor.GetComponent<colorPanelScript>().Hide();
		}
		
		
		//голод
		void Starvation(){
			// Each tick lowers stored hunger by 0.01 but tests the view's bar. The next tick uses
			// the TimerSpeed currently set by SorrowAndPollution, so the interval changes as the
			// other bars fall.
			MApplication.instance.profile.HungerValue-=0.01f;
			if(MView.hunger.fillAmount<=0.01f) {
				Complete();
			}
			Invoke("Starvation", MModel.TimerSpeed);
		}
		//Настроение и грязь
		void SorrowAndPollution(){
			MApplication.instance.profile.HappinessValue-=0.01f;
			MApplication.instance.profile.CleannessValue-=0.01f;

			// Dirt alpha is the inverse of cleanness: a bar at 0.3 makes the dirt 0.7 opaque.
			float Opasity=(1f-MView.cleanness.fillAmount);
			for(int i=0;i<4;i++) {
				MView.Pony.Dirts[i].color=new Color(1f,1f,1f,Opasity);
			}

			// Both bars above 0.02 give TimerSpeed 20, exactly one at or below gives 15, and both
			// low gives 10. Starvation then ticks every 20, 15 or 10 seconds, and this method
			// every 30, 22.5 or 15 seconds.
			if((MView.happiness.fillAmount<=0.02f && MView.cleanness.fillAmount>0.02f) || (MView.cleanness.fillAmount<=0.02f && MView.happiness.fillAmount>0.02f)) MModel.TimerSpeed=15;
			else if(MView.happiness.fillAmount<=0.02f && MView.cleanness.fillAmount<=0.02f) MModel.TimerSpeed=10;
			else if(MView.happiness.fillAmount>0.02f && MView.cleanness.fillAmount>0.02f) MModel.TimerSpeed=20;
			Invoke("SorrowAndPollution", MModel.TimerSpeed*1.5f);
		}
		
		//показать пазу
		void showPause(){
			// The pause popup and the finish popup check each other's flag, so only one of them is
			// shown at a time.
			if(MPause.shown || MFinish.shown ) return;
			Instantiate(MView.pause);
		}
		
		//показать итог
		public void Complete() {
			if(MFinish.shown || MPause.shown ) return;
			GameObject popup = Instantiate(MView.finish);
			MFinish m = popup.GetComponent<MFinish>();
			MApplication.instance.profile.HungerValue=1;
			MApplication.instance.profile.HappinessValue=1;
			MApplication.instance.profile.CleannessValue=1;
            // Above level 1, the level drops by one and the new level is subtracted from the
            // "Diamonds" pref. Level 5 becomes 4, and 4 diamonds are removed. At level 1 or below,
            // only the lose text is shown.
            if (MApplication.instance.profile.LvlCharacter > 1)
            {
                MApplication.instance.profile.LvlCharacter -= 1;
                int DiamondsNew = PlayerPrefs.GetInt("Diamonds")-MApplication.instance.profile.LvlCharacter;
                PlayerPrefs.SetInt("Diamonds", DiamondsNew);
                m.label.text = Localization.getText("loselevel") + "\n-1 LVL";
            }
            else m.label.text =Localization.getText("loselevel");
            m.label.GetComponent<TextMesh>().fontSize = 50;
			m.scorelabel.gameObject.SetActive(false);
			MApplication.instance.profile.HungerValue=1;
			MApplication.instance.profile.HappinessValue=1;
			MApplication.instance.profile.CleannessValue=1;
			// Setting the bars directly refills the UI at once, so Starvation's next check on the
			// hunger bar does not call Complete again.
			MView.hunger.fillAmount=MApplication.instance.profile.HungerValue;
			MView.happiness.fillAmount=MApplication.instance.profile.HappinessValue;
			MView.cleanness.fillAmount=MApplication.instance.profile.CleannessValue;
		}
		
		void Update () {
			// Unity also reports the Android back key as Escape, so both route to OnBackClick.
			if(Input.GetKeyDown(KeyCode.Escape))
				OnBackClick();
		}
		
		void OnBackClick(){}
	}
}
