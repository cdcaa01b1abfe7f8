/*
 * Holds references to shared UI controls and sounds. On Start it keeps its GameObject alive across
 * scene loads and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : MonoBehaviour {

	public InitPanel InitTopPanel;

	public Button AdminBtn;

	public GameObject AdminPanel;

	public GameObject EventObj;

	public MSound[] msounds;
	
	public Image happiness;

	public Image hunger;

	public Image cleanness;

	public Text HappinessText;
	public Text HungerText;
	public Text CleannessText;
	
	public MButton ynGame;
	public MButton cristalGame;
	public MButton GravityGame;
	public MButton MemoryGame;
	
	public MButton CleanUp;
	public MButton EatMe;

	public MButton PauseBtn;
	public MButton hideBtn;
	public MButton happyBtn;
	
	public Button InAppBtn;

	public GameObject InAppMenu;
	
	public GameObject ConfirmMenu;

	public GameObject soundBtn;

	public GameObject musicBtn;
	
	public MButton[] helpWindows;

	void Start(){
		// Runs before the scene load so that this object and its references survive into Menu.
		DontDestroyOnLoad(this);
		Application.LoadLevel("Menu");
	}
	
	void Update(){
		
	}
}
