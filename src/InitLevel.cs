/*
 * Fades this object's material out over three seconds at start; HideLvl fades it back in over one
 * second, then sets timeScale to 1 and loads the named level.
 */
using UnityEngine;
using DG.Tweening;

public class InitLevel : MonoBehaviour
{
	string name;
	void Awake()
	{
		transform.localPosition=Vector2.zero;
	}
	
	void Start()
	{
		gameObject.GetComponent<Renderer>().material.DOFade(0,3f);
	}
	
	
	public void HideLvl(string n)
	{
		name = n;
		gameObject.GetComponent<Renderer>().material.DOFade(1,1).OnComplete(initScene);
	}
	
	void initScene()
	{
		Time.timeScale = 1;
		Application.LoadLevel(name);
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
