/*
 * Runs the main menu with Play, a sliding settings panel and sound and music controls. Start
 * schedules initAll, which syncs the buttons and sliders to the current volumes, records Panel2's
 * position, hides Panel 18 units below it and wires the controls through InitGui. It also
 * schedules initGui, which records the logo and Play positions. ShowSettings slides between the
 * two layouts using those saved positions, so both delayed calls must run first.
 */
using DG.Tweening;
using UnityEngine;

public class Menu : MScene
{
    public GameObject Title;
	public GameObject Logo;

	public MSlider mslider;
	public MSlider sslider;

	public MButton sbtn;
	public MButton mbtn;

	bool isShownSettings;
	Vector3 curPosPanel;
	Vector3 curPosLogo;
	Vector3 curPosPlayBtn;

	int col;
	protected override void InitGui()
	{
		base.InitGui();
        Invoke("FindObj", 10);


		sbtn.onClick = delegate(MButton target)
		{
			// Toggles between 0 and 1 and moves the matching slider to the new value.
			float a = MSound.volume == 0 ? 1 : 0;
			MApplication.instance.profile.soundVolume = a;
			MSound.volume = a;
			sbtn.alpha = MSound.volume == 0 ? 0.5f : 1;
			sslider.value = MSound.volume;
			getSound("UpSnd").play();
		};
		sbtn.onDown = delegate(MButton target)
		{
			getSound("DownSnd").play();
		};

		mbtn.onClick = delegate(MButton target)
		{
			float a = MMusic.volume == 0 ? 1 : 0;
            MApplication.instance.profile.musicVolume = a;
			MMusic.volume = a;
			mbtn.alpha = MMusic.volume == 0 ? 0.5f : 1;
			mslider.value = MMusic.volume;
			getSound("UpSnd").play();
		};
		mbtn.onDown = delegate(MButton target)
		{
			getSound("DownSnd").play();
		};

		// Sliders can set any level in between; the buttons dim only at exactly 0.
		mslider.onUpdate = delegate(MSlider target)
		{
			float a = mslider.value;
			MApplication.instance.profile.musicVolume = a;
			MMusic.volume = a;
			mbtn.alpha = MMusic.volume == 0 ? 0.5f : 1;
		};
		sslider.onUpdate = delegate(MSlider target)
		{
			float a = sslider.value;
			MApplication.instance.profile.soundVolume = a;
			MSound.volume = a;
			sbtn.alpha = MSound.volume == 0 ? 0.5f : 1;
		};
		
		getButton("SettingsBtn").onClick = delegate(MButton target)
		{
			getSound("UpSnd").play();
			ShowSettings();
		};

		getButton("SettingsBtn").onDown = delegate(MButton target)
		{
			getSound("DownSnd").play();
		};

		getButton("PlayBtn").onClick = delegate(MButton target)
		{
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 0; 
			GameObject.Find("blackBack").GetComponent<InitLevel>().HideLvl("Game");            
		};

		getButton("PlayBtn").onDown = delegate(MButton target)
		{
			getSound("DownSnd").play();
		};

        Title.SetActive(false);
        Logo.SetActive(true);
    }

    void initText()
    {      
    }

    void Start()
    {
        Invoke("initAll", 0.01f);
        Invoke("initGui", 0.1f);
		col = 1;
        Invoke("initText", 2f);
		
	}

	void initGui()
	{
		curPosLogo = GameObject.Find("logo").transform.position;
		curPosPlayBtn = GameObject.Find("PlayBtn").transform.position;
	}

	void initAll()
	{
		sbtn.alpha = MSound.volume == 0 ? 0.5f : 1;
		mbtn.alpha = MMusic.volume == 0 ? 0.5f : 1;
		Debug.Log(mslider.value+" "+MMusic.volume);
		mslider.value = MMusic.volume;
		sslider.value =MSound.volume;
		curPosPanel = GameObject.Find("Panel2").transform.position;
        // A duration of zero makes this an instant move.
        GameObject.Find("Panel").transform.DOMoveY((curPosPanel.y-18),0,false);
        InitGui();		
	}

	void curPos()
	{
    }

    void ShowSettings()
	{
		// Showing raises the panel to 4 below Panel2 and lifts the logo and Play by 12; hiding
		// returns all three, each over 0.5 s.
		if (!isShownSettings)
		{
			isShownSettings=true;
			col = 0;
			GameObject.Find("Panel").transform.DOMoveY((curPosPanel.y - 4), 0.5f, false);
			GameObject.Find("logo").transform.DOMoveY((curPosLogo.y + 12), 0.5f, false);
			GameObject.Find("PlayBtn").transform.DOMoveY((curPosPlayBtn.y + 12), 0.5f, false);
		}
		else
		{
			isShownSettings = false;
			col = 1;
			GameObject.Find("Panel").transform.DOMoveY((curPosPanel.y - 18), 0.5f, false);
			GameObject.Find("logo").transform.DOMoveY((curPosLogo.y), 0.5f, false);
			GameObject.Find("PlayBtn").transform.DOMoveY((curPosPlayBtn.y), 0.5f, false);
		}
	}


    protected override void OnBackClick()
    {
        base.OnBackClick();
        
        // Back on the main menu quits the application.
        Application.Quit();
    }
}
