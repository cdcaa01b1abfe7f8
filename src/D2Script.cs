/*
 * Writes the collider's name to the console when this object collides with something named
 * elem_shade.
 */
using UnityEngine;

public class D2Script : MonoBehaviour 
{


	void Start ()
    {
  
	}
	

	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.name == "elem_shade")
        {
            Debug.Log(other.collider.name);
        }
    }

}
