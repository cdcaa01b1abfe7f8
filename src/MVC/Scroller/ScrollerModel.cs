/*
 * Keeps the same persisted state as MainModel, using the same PlayerPrefs keys, so both classes
 * read and write the same stored values. Getters seed a default for a missing key and then read
 * it, which can write and flush prefs. Setter helpers write through PlayerPrefs and then call
 * save. The unlocked names live in NameUnlockItems and are mirrored into one comma-joined string,
 * which is loaded in Awake and rewritten by RecordItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MVC.Scroller
{
	public class ScrollerModel : MonoBehaviour
	{
		public Text DiamondsCount;
		public float TimerSpeed = 20;
		public int EatTimer = 30;
		public string NewsText=string.Empty;
		public Text TextHelp;
		public Text EatText;

		public Text lvlTxt;
		public Text colorTxt;
		public float redColor,greenColor,blueColor;


		public int _curStepHelp;

		public int _tail;
		public int _wings;
		public int _eyes;
		public int _hairMain;

		public Color _hairColor;
		public Color _eyesColor;
		public Color _bodyColor;
		public Color _tailColor;

		/// <summary>
		/// Filled from the stored string in Awake and written back in full by RecordItem.
		/// </summary>
		public List<string> NameUnlockItems=new List<string>();

		/// <summary>
		/// The first read stores and returns 1. The setter updates DiamondsCount, so that label
		/// must be assigned before the value is set.
		/// </summary>
		public int Diamonds {
			get {
				if (!PlayerPrefs.HasKey ("Diamonds"))
					PlayerPrefs.SetInt ("Diamonds", 1);
				return PlayerPrefs.GetInt ("Diamonds");
			}
			set {
				DiamondsCount.text=value.ToString();

				PlayerPrefs.SetInt ("Diamonds", value);
			}
		}


		/// <summary>
		/// A name already in the list is not added again. The string is then rebuilt with a
		/// trailing comma per name, e.g. ["a","b"] becomes "a,b,".
		/// </summary>
		public void RecordItem (string name)
		{
			if(!NameUnlockItems.Contains(name))
				NameUnlockItems.Add(name);
			string joined=string.Empty;
			foreach(string item in NameUnlockItems)
				joined=joined+item+",";
			CurUnlockItems=joined;
			Debug.Log("сохранил итемы: "+CurUnlockItems);
		}

		/// <summary>
		/// Merges the comma-split stored names into the list, skipping any already present.
		/// </summary>
		private void Awake ()
		{
			string[] savedItems= CurUnlockItems.Split(',');
			foreach(string item in savedItems)
				if(!NameUnlockItems.Contains(item))
					NameUnlockItems.Add(item);
		}

		/// <summary>
		/// Seeds an empty string on first access, so Split in Awake always has a string to work on.
		/// </summary>
		public string CurUnlockItems
		{
			get {
				Debug.Log("CurUnlockItems:"+PPGetString("CurUnlockItems"));	
				PPSetStringDefault("CurUnlockItems", string.Empty);
				return PPGetString("CurUnlockItems");}
			set {PPSetString("CurUnlockItems", value);}
		}

		/// <summary>
		/// Returns "none" until a step has been stored.
		/// </summary>
		public string CurStepHelp
		{
			get {
				Debug.Log("CurStepHelp:"+PPGetString("CurStepHelp"));		
				PPSetStringDefault("CurStepHelp", "none");
				return PPGetString("CurStepHelp");}
			set {PPSetString("CurStepHelp", value);}
		}
		/// <summary>
		/// Each part-name getter seeds its default name when the key is missing and then returns
		/// the stored value.
		/// </summary>
		public string tail
		{
			get {
				PPSetStringDefault("tail", "tail5");
				return PPGetString("tail");}
			set {PPSetString("tail", value);}
		}
		public string wings
		{
			get {
				PPSetStringDefault("wings", "wings5");
				return PPGetString("wings");}
			set {PPSetString("wings", value);}
		}
		public string eyes
		{
			get {
				PPSetStringDefault("eyes", "eyes3");
				return PPGetString("eyes");}
			set {PPSetString("eyes", value);}
		}
		public string HairMain
		{
			get {
				PPSetStringDefault("HairMain", "hair6");
				return PPGetString("HairMain");}
			set {PPSetString("HairMain", value);}
		}
		/// <summary>
		/// The three keys for each colour are read and written in R, G, B order.
		/// </summary>
		string[] hair_name={"hair_R", "hair_G", "hair_B"};
		string[] eyes_name={"eyes_R", "eyes_G", "eyes_B"};
		string[] body_name={"body_R", "body_G", "body_B"};
		string[] tail_name={"tail_R", "tail_G", "tail_B"};
		/// <summary>
		/// Missing channels are seeded with 1f, so an unset colour reads as white. The setter sends
		/// r, g and b as boxed floats into PPSet's float branch.
		/// </summary>
		public Color HairColor
		{
			get {
				PPSet("float", hair_name);
				return NewColor(hair_name);}
			set {PPSet(hair_name, value.r, value.g, value.b);}
		}
		public Color EyesColor
		{
			get {
				PPSet("float", eyes_name);
				return NewColor(eyes_name);}
			set {PPSet(eyes_name, value.r, value.g, value.b);}
		}
		public Color BodyColor
		{
			get {
				PPSet("float", body_name);
				return NewColor(body_name);}
			set {PPSet(body_name, value.r, value.g, value.b);}
		}
		public Color TailColor
		{
			get {
				PPSet("float", tail_name);
				return NewColor(tail_name);}
			set {PPSet(tail_name, value.r, value.g, value.b);}
		}



		public float PPGetFloat (string name)
		{
			return PlayerPrefs.GetFloat(name);
		}

		public int PPGetInt (string name)
		{
			return PlayerPrefs.GetInt(name);
		}

		public string PPGetString (string name)
		{
			return PlayerPrefs.GetString(name);
		}


		/// <summary>
		/// Always writes 1 regardless of caller intent; the two-argument overload takes a value.
		/// </summary>
		public void PPSetFloat (string name)
		{
			PlayerPrefs.SetFloat(name, 1);
			this.save ();
		}
		public void PPSetFloat (string name,float val)
		{
			PlayerPrefs.SetFloat(name, val);
			this.save ();
		}

		/// <summary>
		/// Writes only if the key is absent, yet saves either way.
		/// </summary>
		public void PPSetFloatDefalut (string name,float val)
		{
			if(!PlayerPrefs.HasKey(name))
				PlayerPrefs.SetFloat(name, val);
			this.save ();
		}


		public void PPSetString (string name,string val)
		{
			PlayerPrefs.SetString(name, val);
			this.save ();
		}

		public void PPSetStringDefault (string name, string val)
		{
			if (!PlayerPrefs.HasKey(name))
				PlayerPrefs.SetString(name, val);
			this.save ();
		}

		/// <summary>
		/// values[i] goes to key list[i], so values must be at least as long as list. Dispatch uses
		/// the exact runtime type, and a value of any other type writes nothing. save runs once at
		/// the end.
		/// </summary>
		public void PPSet(string[] list, params object[] values)
		{
			for (int i =0;i< list.Length;i++)
				if(values[i].GetType()==typeof(string))
				{
					if(PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetString(list[i], (string)values[i]);
					else
						PlayerPrefs.SetString(list[i],string.Empty);
				}else  if(values[i].GetType()==typeof(int))
				{
					if(PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetInt(list[i], (int)values[i]);
					else
						PlayerPrefs.SetInt(list[i],1);
				}else if(values[i].GetType()==typeof(float))
				{
					Debug.Log(list[i]+": "+(float)values[i]);
					if(PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetFloat(list[i], (float)values[i]);
					else
						PlayerPrefs.SetFloat(list[i],(float)values[i]);
				}


			this.save ();
		}
		/// <summary>
		/// Seeds only missing keys with an empty string, 1 or 1f. An unrecognised type string does
		/// nothing, and no save is issued here.
		/// </summary>
		public void PPSet(string type, string[] list)
		{
			for (int i =0;i< list.Length;i++)
				switch (type)
			{
				case "string" : 
					if(!PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetString(list[i], string.Empty);
					break;

				case "int" : 
					if(!PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetInt(list[i], 1);
					break;

				case "float" :
					if(!PlayerPrefs.HasKey(list[i]))
						PlayerPrefs.SetFloat(list[i],1f);
					break;
			}
		}

		public void PPSetInt (string name,int val)
		{
			PlayerPrefs.SetInt(name, val);
			this.save ();
		}

		private Color NewColor(string RR, string GG, string BB)
		{
			return new Color(PPGetFloat(RR), PPGetFloat(GG), PPGetFloat(BB), 1);
		}

		/// <summary>
		/// Alpha is fixed at 1. A missing key reads as 0, so the helper expects the keys to be
		/// seeded first, as the colour getters do.
		/// </summary>
		private Color NewColor(string[] list)
		{
			return new Color(PPGetFloat(list[0]), PPGetFloat(list[1]), PPGetFloat(list[2]), 1);
		}

		/// <summary>
		/// Flushes pending PlayerPrefs writes to disk.
		/// </summary>
		public void save ()
		{
			PlayerPrefs.Save();
		}
	}
}
