/*
 * Slides this panel between its resting x and DotPos over one second, showing only the chosen
 * entry of MenuPanel, and lets the shown panel be dragged vertically. logicFunc drives it: a first
 * click opens the panel, clicking the same label again closes it and returns the player to x 0,
 * and a different label swaps the content while the panel stays open.
 */
using UnityEngine;
using DG.Tweening;

public class DragScript : MonoBehaviour
{
	public Transform DotPos;
	public GameObject ScrollBar;
	public float PanelTransloc;
	public float PlayerTransloc;
	
	public Vector2 pos;
	float distance;
	float delta;
	float savedTime;
	float savedPos;
	
	public GameObject curPanel;// текущая панель
	GameObject panel;//панель на которой стоит скрипт
	
	public GameObject[] MenuPanel;//масив панелей (ссылки)
	
	public GameObject player;
	
	bool isShowedPanel=false;
	
	public bool IsShowedPanel{
		get{return isShowedPanel;}
		set{
			if(value)
			{
				transform.DOMoveX(DotPos.position.x,1f);
				player.transform.DOMoveX(PlayerTransloc,1f);
			}
			else
			{
				transform.DOMoveX(pos.x,1f);
				SceneGame.view.panelColor.GetComponent<colorPanelScript>().Hide();
			}
			isShowedPanel=value;
		}
	}
	
	void check()
	{
		pos=panel.transform.position;
	}
	
	void Start()
	{
		panel = gameObject;
		// pos is read 0.1 s after Start, so until then it is zero and closing would tween toward x
		// 0.
		Invoke("check",0.1f);
	}
	
	public void logicFunc(GameObject labelPanel)
	{
		SceneGame.view.msounds[1].play();
		SceneGame.view.panelColor.GetComponent<colorPanelScript>().Hide();
		if(!isShowedPanel)
		{
			curPanel = labelPanel;
			IsShowedPanel=true;
		}
		else if(curPanel==labelPanel)
		{
			IsShowedPanel=false;
			player.transform.DOMoveX(0,1f);
		}
		else
		{
			curPanel= labelPanel;
		}
		
		showPanel(curPanel);
	}
	
	void OnMouseDown()
	{
		// Keeps the vertical gap between panel and pointer, so dragging moves the panel without
		// snapping it to the finger.
		distance = (curPanel.transform.position.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
		savedTime=Time.time;
	}
	
	void showPanel(GameObject name)//функия показывает панель
	{
		foreach(GameObject g in MenuPanel)
		{
			if(g==name)
			{
				g.SetActive(true);
			}
			else
			{
				g.SetActive(false);
			}
		}
	}
	
	void OnMouseDrag()
	{
		if (isShowedPanel)
		{
		Vector2 cp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		cp.x = pos.x;
		// Only y follows the pointer; x is held at -4.5.
		curPanel.transform.position = new Vector3(-4.5f,cp.y + distance);
		}
	}
	
	void Update()
	{
	
	}
}
