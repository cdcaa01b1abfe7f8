/*
 * Scrolls two backgrounds left in an endless loop. distance is the gap between them, and every
 * tween moves one distance in 3 s. After alternate tweens a background jumps right by twice
 * distance, so the two leapfrog.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MoveBacks : MonoBehaviour {

	public GameObject back1,back2;
	private float distance;
	// Use this for initialization
	void Start () {

		Image[] images=transform.GetComponentsInChildren<Image>();

		foreach(Image item in images)
			Debug.Log(item.name);



		distance=back2.transform.position.x-back1.transform.position.x;

		Debug.Log(distance);

		MoveAndReturn(back1);
		MoveAndMove(back2);
	}

	private void MoveAndReturn(GameObject back)
	{

		// With back1 at x 0 and back2 at x 10, back1 goes to -10 and jumps to 10 just as back2
		// reaches 0.
		back.transform.DOMove(back.transform.position+Vector3.left*distance, 3).OnComplete(()=> 
			{	back.transform.position+=Vector3.right*2*distance;
				MoveAndMove(back);
			});

	}

	private void MoveAndMove(GameObject back)
	{
		back.transform.DOMove(back.transform.position+Vector3.left*distance, 3).OnComplete(()=> 
			{	
				MoveAndReturn(back);
			});
	}

	// Update is called once per frame
	void Update () {
	
	}
}
