/*
 * Sound settings panel that keeps the sound and music volumes, the saved profile values and the
 * on-screen controls in step. Each mute button toggles its volume between 0 and 1 and moves its
 * slider to match, while each slider sets its volume directly. A button is drawn at half alpha
 * whenever its volume is 0. The close button only hides the panel.
 */
using UnityEngine;

public class MSoundPanel : MonoBehaviour
{
	public MButton sbtn;
	public MButton mbtn;
	
	public MButton closeBtn;
	
	public MSlider mslider;
	public MSlider sslider;

    void Start()
    {
        InitGui();
    }

    void InitGui()
    {
		sbtn.alpha = MSound.volume == 0f ? 0.5f : 1f;
		mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1f;
		
		mslider.DefaultValue = MMusic.volume;
		sslider.DefaultValue = MSound.volume;		
		
        sbtn.onClick = delegate(MButton a)
        {
			// Any nonzero volume, such as 0.3, toggles to 0, and 0 toggles back to full volume 1,
			// not to the earlier level.
			float v = MSound.volume == 0f ? 1 : 0;
			MApplication.instance.profile.soundVolume = v;
			MSound.volume = v;
			sbtn.alpha = MSound.volume == 0f ? 0.5f : 1f;
			sslider.value = MSound.volume;
        };

        sbtn.onDown = delegate(MButton a)
        {
        };

        mbtn.onClick = delegate(MButton a)
        {
			float v = MMusic.volume == 0f ? 1 : 0;
			MApplication.instance.profile.musicVolume = v;
			MMusic.volume = v;
			mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1f;
			mslider.value = MMusic.volume;
        };

        mbtn.onDown = delegate(MButton a)
        {
        };

        closeBtn.onClick = delegate(MButton a)
        {
            gameObject.SetActive(false);
        };

        closeBtn.onDown = delegate(MButton a)
        {
        };

        mslider.onUpdate = delegate(MSlider a)
        {
			float v = mslider.value;
			MApplication.instance.profile.musicVolume = v;
			MMusic.volume = v;
			mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1f;
		};

        sslider.onUpdate = delegate(MSlider a)
        {
			float v = sslider.value;
			MApplication.instance.profile.soundVolume = v;
			MSound.volume = v;
			sbtn.alpha = MSound.volume == 0f ? 0.5f : 1f;
		};
    }
}
