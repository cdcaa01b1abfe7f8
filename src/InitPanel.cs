/*
 * Tweens the panel onto dot over timeShow seconds at start; HidePanel sends it ten units above dot
 * instead.
 */
using UnityEngine;
using DG.Tweening;

public class InitPanel : MonoBehaviour
{
	public Transform dot;
	public float timeShow;
	void Start()
	{
		ShowPanel();
	}
	
	public void ShowPanel()
	{
		transform.DOMove(dot.position, timeShow);
	}
	
	public void HidePanel()
	{
		transform.DOMove(dot.position + Vector3.up*10, timeShow);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
