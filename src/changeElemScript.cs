/*
 * Spawns one random prefab as a child of this object at start, placed either below or flipped
 * upside down above it.
 */
using UnityEngine;
using System;

public class changeElemScript : MonoBehaviour 
{
    public GameObject[] prefabs;

    System.Random rand = new System.Random();

	void Start () 
    {
        // The upper bound is exclusive, so every prefab index can be chosen.
        createElement(rand.Next(0, prefabs.Length));
	}

    void createElement(int ind)
    {
        GameObject child = Instantiate(prefabs[ind]);

        // Next(1, 3) returns only 1 or 2, so every spawn falls into one of the two cases.
        switch (rand.Next(1, 3))
        {
            case 1:
                child.transform.position = new Vector3(gameObject.transform.position.x, -2.6f, 0f);
                break;
            case 2:
                child.transform.position = new Vector3(gameObject.transform.position.x, 4.6f, 0f);
                // A y scale of -1 mirrors the top obstacle so it faces downward.
                child.transform.localScale = new Vector3(1f, -1f, 1f);
                break;
        }
        child.transform.parent = gameObject.transform;
    }
	

	void Update () {
	
	}
}
