/*
 * Sets the Rigidbody2D to spin clockwise at 360 degrees per second every frame.
 */
using UnityEngine;

public class playerScript : MonoBehaviour 
{
    void Start()
    {
       
    }


    void Update()
    {
     GetComponent<Rigidbody2D>().angularVelocity = -360f;
    }

}
