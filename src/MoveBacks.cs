using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MoveBacks : MonoBehaviour {

	public GameObject back1,back2;
	private float xxx;
	// Use this for initialization
	void Start () {

		Image[] ddd=transform.GetComponentsInChildren<Image>();

		foreach(Image item in ddd)
			Debug.Log(item.name);



		xxx=back2.transform.position.x-back1.transform.position.x;

		Debug.Log(xxx);

		MoveAndReturn(back1);
		MoveAndMove(back2);
	}

	private void MoveAndReturn(GameObject gg)
	{

		gg.transform.DOMove(gg.transform.position+Vector3.left*xxx, 3).OnComplete(()=> 
			{	gg.transform.position+=Vector3.right*2*xxx;
				MoveAndMove(gg);
			});

	}

	private void MoveAndMove(GameObject gg)
	{
		gg.transform.DOMove(gg.transform.position+Vector3.left*xxx, 3).OnComplete(()=> 
			{	
				MoveAndReturn(gg);
			});
	}

	// Update is called once per frame
	void Update () {
	
	}
}
