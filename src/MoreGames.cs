/*
 * Posts bundleID to a server, parses the returned JSON list of apps, downloads each icon, and
 * draws the apps as a scrollable GUI list whose buttons open each app's url. Both requests run as
 * coroutines, and status and error messages pile up in errors, which OnGUI prints every frame. The
 * list is only drawn while AppListEnable is set, and pressing Escape then destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class MoreGames : MonoBehaviour
{
	public string bundleID;
	string MOARGAMESURL = string.Empty;
	string URL = "http://apps.example/crossprom/returnapp.php";
	
	Vector2 scrollPosition; 
	string rawData;
	
	Texture2D background;
	Texture2D moregamesButton;
	
	float size;
	float offset;
	Rect rect;
	
	Dictionary<string,Texture2D> icons;
	List<string> iconURLs;
	List<string> names;
	List<string> urls;
	
	bool ListLoaded = false;
	bool IconsLoaded = false;
	string errors = string.Empty;
	
	public bool AppListEnable = false;

	void Start(){
		background = Resources.Load<Texture2D>("controls/pad");
		moregamesButton = Resources.Load<Texture2D>("buttons/lb_center");
		
		// Icon size is a quarter of the view's shorter side and offset a quarter of that; e.g. a
		// 720 by 1280 view gives size 180 and offset 45.
		size = Mathf.Min (MApplication.instance.viewArea.height, MApplication.instance.viewArea.width) / 4;
		offset = size / 4;
		recalculateRect (size);
		
		icons = new Dictionary<string, Texture2D> ();
		iconURLs = new List<string> ();
		names = new List<string> ();
		urls = new List<string> ();
		
		// With an empty bundleID no request is sent, the lists stay empty and no rows are drawn.
		if (bundleID != string.Empty) {
			POST ();
		} 
	}
	
	
	void Parse(){
		// Expects a JSON array of objects; names, urls and iconURLs fill side by side, so rows
		// line up by index only when every entry has all three keys.
		var rawDataList = (List<object>) Json.Deserialize(rawData);
		
		foreach(var raw in rawDataList)
		{
			var smallRaw = (Dictionary<string,object>) raw;
			
			foreach(KeyValuePair<string,object> p in smallRaw){
				
				if (p.Key == "name"){
				names.Add (p.Value.ToString());	
				}
				if (p.Key == "url"){
				urls.Add(p.Value.ToString());	
				}
				if (p.Key == "img"){
					iconURLs.Add (p.Value.ToString ());
					LoadIcon(p.Value.ToString());
				}
			}
		}
	}	

	void LoadIcon(string url){
		WWW www = new WWW(url);
		StartCoroutine(WaitForIcon(www,url));
	}

	IEnumerator WaitForIcon(WWW www,string url){
		yield return www;
		
		if (www.error == null) {
			icons[url] = www.texture;
			// Failed downloads never enter icons, so IconsLoaded is set only once every listed
			// icon has arrived.
			if (icons.Count == iconURLs.Count){
				errors += "\nIcon loaded: " + url;
				IconsLoaded = true;
			}
		} else {
			Debug.LogWarning("Warning: can't load icon: " + url + "\n" + www.error);	
			errors += "\nWarning: can't load icon: " + url + "\n" + www.error;	
		}

	}
	
	void OnGUI(){
		GUILayout.Label (errors);
		
		if (AppListEnable) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Destroy(gameObject);
			}
		
			GUILayout.BeginArea(new Rect(0,0,MApplication.instance.viewArea.width,MApplication.instance.viewArea.height));
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			if (Input.touches.Length > 0) {
				// The first touch's movement is added to the scroll offset, so a finger drag
				// scrolls the list.
				scrollPosition += Input.touches [0].deltaPosition;
			}
				
			// Each row gets an equal share of the view height, e.g. four apps in an 800-tall view
			// give rows of 200, and icons shrink to fit that.
			float adjustedSize = (names.Count > 0) ? MApplication.instance.viewArea.height / names.Count : MApplication.instance.viewArea.height;
			float iconSize = Mathf.Min(size,adjustedSize);
			
			for(int i=0;i<names.Count;i++){
				GUILayout.BeginHorizontal();
				
				if (GUILayout.Button(names[i],new GUIStyle(){ normal = new GUIStyleState(){background = background,textColor = new Color(1,1,1) },alignment = TextAnchor.MiddleCenter,stretchWidth = true},GUILayout.ExpandHeight(true)) == true) {
					Application.OpenURL (urls[i]);
				}  
				
				if (icons.ContainsKey(iconURLs[i])){
					// Centres the icon in its row by putting half the spare height above it.
					GUI.DrawTexture(new Rect(10,(adjustedSize - iconSize) / 2 + adjustedSize * i,iconSize,iconSize),icons[iconURLs[i]]);
				}
				GUILayout.EndHorizontal();
			}
			GUILayout.EndScrollView();
			GUILayout.EndArea();
		
		}

	}
	
	void recalculateRect(float s){
		rect = new Rect(offset,Screen.height - s - offset,s,s);
	}
	
	public void POST(){
		WWWForm form = new WWWForm ();
		form.AddField ("id", bundleID);
		WWW www = new WWW (URL, form);
		StartCoroutine (WaitForPost (www,form));
	}
	
	IEnumerator WaitForPost(WWW www,WWWForm form){
		yield return www;
		if (www.error == null) {
			
			rawData = www.text;
			ListLoaded = true;
			Debug.Log ("WWW Ok!: " + www.text);
			errors += "\nOK!: " + www.text;
			Parse();
		} else {
			Debug.Log("WWW Error: "+ www.error);
			errors += "\nWarning: can't post: " + www.error;
		}
	}
}
