/*
 * Runs a standalone settings scene: Start resizes by 3.6 and runs InitGui, which syncs the sound
 * and music controls to the current volumes and wires them. Buttons toggle a channel between 0 and
 * 1 and move the slider to match, while sliders set any level. Each control writes MSound or
 * MMusic and the profile, and a button shows at half alpha while its channel is muted.
 */
using UnityEngine;

public class Settings : MScene
{
    public GameObject Title;

	void Start ()
    {
        resize(3.6f);

        InitGui();
	}

    private void InitGui()
    {
        base.InitGui();

        MButton sbtn = getButton("SoundBtn");
        MButton mbtn = getButton("MusicBtn");
        MSlider mslider = getSlider("MusicSlider");
        MSlider sslider = getSlider("SoundSlider");

        sbtn.alpha = MSound.volume == 0 ? 0.5f : 1;
        mbtn.alpha = MMusic.volume == 0 ? 0.5f : 1;
        mslider.value = MMusic.volume;
        sslider.value = MSound.volume;

        sbtn.onClick = delegate(MButton target)
        {
            // Any nonzero level, such as 0.4 set by the slider, becomes 0.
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

        getButton("BackBtn").onClick = delegate(MButton target) {
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };

        getButton("BackBtn").onDown = delegate(MButton target)
        {
            getSound("DownSnd").play();
        };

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

        Title.GetComponent<MLabel>().text = Localization.getText("setting");


        distribToLayer();
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        Application.LoadLevel("Menu");
    }
}
