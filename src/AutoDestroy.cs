/*
 * Destroys its GameObject `time` seconds after Awake, five by default.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour 
{
	public int time = 5;
	
	void Awake () 
	{
		Destroy(this.gameObject, time);
	    
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
}
