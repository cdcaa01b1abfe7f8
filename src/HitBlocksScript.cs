using UnityEngine;

public class HitBlocksScript : MonoBehaviour {

	public Gem Owner;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag=="Gem")
		{
			Owner.AddNeighbor(other.GetComponent<Gem>());
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if(other.tag=="Gem")
		{
			Owner.RemoveNeighbor(other.GetComponent<Gem>());
		}
	}
}
