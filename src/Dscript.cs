/*
 * Moves this object to the position of the scene object named startPos when it starts, and logs
 * that position.
 */
using UnityEngine;

public class Dscript : MonoBehaviour
{
    Vector3 startPosition;
    	void Start () 
        {
            startPosition = GameObject.Find("startPos").transform.position;
            Debug.Log(startPosition);
            gameObject.transform.position = startPosition;
	}
	
	
	void Update () 
    {
        
	}
}
