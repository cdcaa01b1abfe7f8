/*
 * Holds Inspector-assigned UI references for the scroller scene. It mirrors MainView's field set
 * except for HappySoundBtn, and it has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MVC.Scroller
{
	public class ScrollerView : MonoBehaviour
	{
		public Button AdminBtn;
		public GameObject AdminPanel;
		public Text AdminText;
		public GameObject EventObj;
		public MSound[] msounds;
		public GameObject apple;
		public Button CodeIcon;
		public GameObject CodePanel;
		public Image AppleImage;
		public Pony Pony;
		public Image happiness, hunger, cleanness;
		public Text HappinessText,HungerText,CleannessText;
		public MButton ynGame,cristalGame,GravityGame,MemoryGame,CleanUp,EatMe,PauseBtn,hideBtn,happyBtn;
		public Button InAppBtn;
		public GameObject InAppMenu,ConfirmMenu;
		public GameObject soundBtn,musicBtn;
		public MButton[] helpWindows;
		public GameObject Panel;
		public GameObject girl;
		public GameObject colorT;
		public GameObject panelColor;
		public GameObject panelColorChanger;
		public GameObject pause;
		public GameObject finish,finishLvl;

		public GameObject newsPanel;
		public Button newsPanelBtnClose;
		public GameObject NewsPanelDot;
		/// <summary>
		/// Initialised empty, so adding to it needs no null check.
		/// </summary>
		public List<GameObject> selectedElem=new List<GameObject>();

		public Image[] ElementsHair;
		public Image[] ElementsEyes;
		public Image[] ElementsBody;
		public Image[] ElementsTail;
	}
}
