/*
 * On Start, clones mainElem 80 times under this object, naming the clones "0Matrix" through
 * "79Matrix".
 */
using UnityEngine;
using System.Collections.Generic;
public class MatrixController : MonoBehaviour {
	public GameObject mainElem;
	public List<int> drags=new List<int>();
	void Start ()
	{	
		for(int i=0;i<80;i++)
		{
			GameObject elem=Instantiate(mainElem); 
			elem.name=i.ToString()+"Matrix";
			elem.transform.parent=transform;
		}
	}

	void Update () {

	}
}
