/*
 * At start, draws this renderer on the main sorting layer with sorting order 100, so it appears
 * above lower-ordered sprites.
 */
using UnityEngine;

public class rendUpUi : MonoBehaviour 
{
    public int order=3;
    public int layer=3;

   
	void Start ()
    {               
            GetComponent<Renderer>().sortingOrder = 100;
            GetComponent<Renderer>().sortingLayerName = "main";
    }
	
	void Update () {
	
	}
}
