/*
 * Keeps the player profile in PlayerPrefs, with each property mapped to one key. A getter that
 * finds its key missing first writes a default and flushes, so a plain read can write to disk.
 * Every setter ends with save(). The hunger, happiness and cleanness setters also push the new
 * value into the fill bars of whichever game scenes currently exist. Stars per level are kept
 * under "level"+id and the next unlocked level under "maxLevel"; XMin, XMax and maxLevels are
 * plain fields that are not stored.
 */
using UnityEngine;

public class BaseProfile
{
	public float XMin;
	public float XMax;
	
	public int maxLevels = 20;
    /// <summary>
    /// Default hair is "mhair1". The string properties that follow use the same seed-then-read
    /// pattern with their own defaults, which a fresh install or PlayerPrefs.DeleteAll brings back.
    /// </summary>
    public string HairBack		
    {
		get {
			if (!PlayerPrefs.HasKey("HairBack"))
			{
			  PlayerPrefs.SetString("HairBack", "mhair1");
				save();
			}
			return PlayerPrefs.GetString("HairBack");
		}
		set {
			PlayerPrefs.SetString("HairBack", value);
			save();
		}
	}
    public string eyeBrow	{
		get {
			if (!PlayerPrefs.HasKey("eyeBrow"))
			{
			  PlayerPrefs.SetString("eyeBrow","face03");
				save();
			}
			return PlayerPrefs.GetString("eyeBrow");
		}
		set {
			PlayerPrefs.SetString("eyeBrow", value);
			save();
		}
	}
	public string face	{
		get {
			if (!PlayerPrefs.HasKey("face"))
			{
			  PlayerPrefs.SetString("face","face2");
				save();
			}
			return PlayerPrefs.GetString("face");
		}
		set {
			PlayerPrefs.SetString("face", value);
			save();
		}
	}
	public string eyeMid	{
		get {
			if (!PlayerPrefs.HasKey("eyeMid"))
			{
			  PlayerPrefs.SetString("eyeMid","eyes6");
				save();
			}
			return PlayerPrefs.GetString("eyeMid");
		}
		set {
			PlayerPrefs.SetString("eyeMid", value);
			save();
		}
	}
	public bool isSound {
		get {
			if (!PlayerPrefs.HasKey("isSound"))
			{
				PlayerPrefs.SetInt("isSound", 1);
				save();
			}
			// Stored as an int, and only 1 reads as true, so any other stored number reads as
			// false.
			return PlayerPrefs.GetInt("isSound") == 1;
		}
		set {
			PlayerPrefs.SetInt("isSound", (value ? 1 : 0));
			save();
		}
	}
	public bool isMusic {
		get {
			if (!PlayerPrefs.HasKey("isMusic"))
			{
				PlayerPrefs.SetInt("isMusic", 1);
				save();
			}
			return PlayerPrefs.GetInt("isMusic") == 1;
		}
		set {
			PlayerPrefs.SetInt("isMusic", (value ? 1 : 0));
			save();
		}
	}
	
	/// <summary>
	/// Defaults to 1, a full bar.
	/// </summary>
	public float HungerValue {
                get {
                        if (!PlayerPrefs.HasKey("HungerValue")) {
                                PlayerPrefs.SetFloat("HungerValue", 1f);
                                save();
                        }
                        return PlayerPrefs.GetFloat("HungerValue");
                }
                set {
						// Each scene object is null-checked, so only loaded scenes get their bar
						// updated. The stored value itself is not clamped: 0.005 lowered by 0.01
						// is saved as -0.005.
						if(SceneGame.view!=null)
						{
 							SceneGame.view.hunger.fillAmount=value;
						}
						 if(YesNoGame.instance!=null)
						{
 							YesNoGame.instance.hunger.fillAmount=value;
						}
						 if(GameCristal.instance !=null)
						{
 							GameCristal.instance.hunger.fillAmount=value;
						}
						if(CristalGameGravity.instance !=null)
						{
 							CristalGameGravity.instance.hunger.fillAmount=value;
						}
						if(GameMemory.instance !=null)
						{
 							GameMemory.instance.hunger.fillAmount=value;
						}
 						
                        PlayerPrefs.SetFloat("HungerValue", value);
                        save();
                }
        }
	/// <summary>
	/// Same flow as HungerValue, driving the happiness bars.
	/// </summary>
	public float HappinessValue {
                get {
                        if (!PlayerPrefs.HasKey("HappinessValue")) {
                                PlayerPrefs.SetFloat("HappinessValue", 1f);
                                save();
                        }
                        return PlayerPrefs.GetFloat("HappinessValue");
                }
                set {
					    if(SceneGame.view!=null)
						{
 							SceneGame.view.happiness.fillAmount=value;
						}
						 if(YesNoGame.instance!=null)
						{
 							YesNoGame.instance.happiness.fillAmount=value;
						}
						 if(GameCristal.instance !=null)
						{
 							GameCristal.instance.happiness.fillAmount=value;
						}
						if(CristalGameGravity.instance !=null)
						{
 							CristalGameGravity.instance.happiness.fillAmount=value;
						}
						if(GameMemory.instance !=null)
						{
 							GameMemory.instance.happiness.fillAmount=value;
						}                        
                        PlayerPrefs.SetFloat("HappinessValue", value);
                        save();
                }
        }	
	/// <summary>
	/// Same flow as HungerValue, driving the cleanness bars.
	/// </summary>
	public float CleannessValue {
                get {
                        if (!PlayerPrefs.HasKey("CleannessValue")) {
                                PlayerPrefs.SetFloat("CleannessValue", 1f);
                                save();
                        }
                        return PlayerPrefs.GetFloat("CleannessValue");
                }
                set {
				    if(SceneGame.view!=null)
						{
 							SceneGame.view.cleanness.fillAmount=value;
						}
						 if(YesNoGame.instance!=null)
						{
 							YesNoGame.instance.cleanness.fillAmount=value;
						}
						 if(GameCristal.instance !=null)
						{
 							GameCristal.instance.cleanness.fillAmount=value;
						}
						if(CristalGameGravity.instance !=null)
						{
 							CristalGameGravity.instance.cleanness.fillAmount=value;
						}
						if(GameMemory.instance !=null)
						{
 							GameMemory.instance.cleanness.fillAmount=value;
						}				
                        PlayerPrefs.SetFloat("CleannessValue", value);
                        save();
                }
        }
	/// <summary>
	/// Both volumes default to 1; YesNoGame switches them between 0 and 1.
	/// </summary>
	public float soundVolume {
		get {
			if (!PlayerPrefs.HasKey("soundVolume"))
			{
				PlayerPrefs.SetFloat("soundVolume", 1);
				save();
			}
			return PlayerPrefs.GetFloat("soundVolume");
		}
		set {
			PlayerPrefs.SetFloat("soundVolume", value);
			save();
		}
	}
	public float musicVolume {
		get {
			if (!PlayerPrefs.HasKey("musicVolume"))
			{
				PlayerPrefs.SetFloat("musicVolume", 1);
				save();
			}
			return PlayerPrefs.GetFloat("musicVolume");
		}
		set {
			PlayerPrefs.SetFloat("musicVolume", value);
			save();
		}
	}
	/// <summary>
	/// Starts at 1 on a fresh profile; AdminModule and YesNoGame add the new level to Diamonds
	/// whenever they raise it.
	/// </summary>
	public int LvlCharacter {
		get {
			if (!PlayerPrefs.HasKey("LvlCharacter")) 
			{
				PlayerPrefs.SetInt("LvlCharacter", 1);
				save();
			}
			return PlayerPrefs.GetInt("LvlCharacter");
		}
		set {
			PlayerPrefs.SetInt("LvlCharacter", value);
			save();
		}
	}
	public int Exp {
		get {
			if (!PlayerPrefs.HasKey("Exp")) 
			{
				PlayerPrefs.SetInt("Exp", 0);
				save();
			}
			return PlayerPrefs.GetInt("Exp");
		}
		set {
			PlayerPrefs.SetInt("Exp", value);
			save();
		}
	}
	
	public int score {
		get {
			if (!PlayerPrefs.HasKey("score")) {
				PlayerPrefs.SetInt("score", 0);
				save();
			}
			return PlayerPrefs.GetInt("score");
		}
		set {
			PlayerPrefs.SetInt("score", value);
			save();
		}
	}
	public int gold {
		get {
			if (!PlayerPrefs.HasKey("gold")) {
				PlayerPrefs.SetInt("gold", 0);
				save();
			}
			return PlayerPrefs.GetInt("gold");
		}
		set {
			PlayerPrefs.SetInt("gold", value);
			save();
		}
	}
    
	/// <summary>
	/// Reading an unseen id stores 0 for it and flushes; for example, getStars(7) on a fresh
	/// profile writes "level7" = 0.
	/// </summary>
	public int getStars(int id) {
		if (!PlayerPrefs.HasKey("level" + id)) {
				PlayerPrefs.SetInt("level" + id, 0);
				save();
			}
		return PlayerPrefs.GetInt("level" + id);
	}

	public void setStars(int id, int value) {
		PlayerPrefs.SetInt("level" + id, value);
		save();
	}
    
	
	public int levels {
		get {
			if (!PlayerPrefs.HasKey("maxLevel")) {
				PlayerPrefs.SetInt("maxLevel", 1);
				save();
			}
			return PlayerPrefs.GetInt("maxLevel");
        }
		set {
			// Only moves upward and stores value+1, the next level to unlock. With 3 stored,
			// setting 3 stores 4 and setting 2 leaves 3. The missing-key test comes first, so the
			// levels getter does not seed 1 before the write.
			if (!PlayerPrefs.HasKey("maxLevel") || levels <= value) {
				Debug.Log("save");
				PlayerPrefs.SetInt("maxLevel", value + 1);
				save();
			}
		}
	}

	/// <summary>
	/// PlayerPrefs.Save writes to disk, and every single change calls it rather than batching.
	/// </summary>
	public void save() {
		PlayerPrefs.Save();
	}
}
