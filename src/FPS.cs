using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {
	public Text T;
	// How often the fps should be calculated
	public float updateInterval = 0.5f;
	
	// The last interval end time
	private double lastInterval;
	
	// Frames during this interval
	private int frames;
	
	// Current FPS
	private float fps;
	void Start()
	{
		Invoke("fpss",5f);

		lastInterval = Time.realtimeSinceStartup;
		frames = 0;	
	}

	void fpss()
	{
		T.text = (1/Time.deltaTime).ToString("0.0") + " // " + fps.ToString("f2") ;
		Invoke("fpss",updateInterval);
	}
	
	void OnGUI()
	{
	}
	
	void Update()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
