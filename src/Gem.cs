/*
 * A board tile that picks a random sprite as its type, keeps the adjacent gems handed to it
 * through AddNeighbor and RemoveNeighbor, and turns a mouse release into swap requests on
 * CristalGameGravity. Its grid coordinates come from rounding its local position, so tiles are
 * expected on a one-unit grid.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Gem : MonoBehaviour
{
	public GameObject Selector;
	public bool isSelected;
	
	public int typeGem;
	
	public bool isMatched;
	
	public Sprite[] spr = new Sprite[0];
	
	public List<Gem> Neighbors = new List<Gem>();
	
	void Start()
	{
		CreateGem();
	}
	
	public int XCoord
	{
		get
		{
			return Mathf.RoundToInt(transform.localPosition.x);
		}
	}
	
	public int YCoord
	{
		get
		{
			return Mathf.RoundToInt(transform.localPosition.y);
		}
	}
	
	public void ToggleSelector()
	{
		isSelected=!isSelected;
		Selector.SetActive(isSelected);
	}
	
	public void CreateGem()
	{
		// Integer Random.Range excludes the upper bound, so typeGem is a valid index into spr.
		typeGem = Random.Range(0,spr.Length);
		GetComponent<SpriteRenderer>().sprite = spr[typeGem];
		isMatched=false;
	}
	
	public void AddNeighbor(Gem g)
	{
		if(!Neighbors.Contains(g))
			Neighbors.Add(g);
	}
	
	public void RemoveNeighbor(Gem g)
	{
		Neighbors.Remove(g);
	}
	
	void OnMouseDown()
	{
	}
	
	void OnMouseUp()
	{
		// This gem goes to SwapGems first; if isSwapping is still false afterwards, the pointer's
		// offset from this gem picks a direction, and the neighbor there goes to SwapGems next.
		if(CristalGameGravity.instance.CanSwap)
		{
			CristalGameGravity.instance.SwapGems(this);
			if(!CristalGameGravity.instance.isSwapping)
			{
				float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - transform.position.x;
				float y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - transform.position.y;
				Debug.Log("xx: " + x + " yy: " + y);
				// The larger axis wins and must pass one unit; e.g. offset (1.4, 0.3) selects
				// right, while (0.8, 0.2) selects nothing and only LastGem is cleared.
				if(Mathf.Abs(x)>Mathf.Abs(y))
				{
					if(x>1f)
					{
						Debug.Log("right");
						CristalGameGravity.instance.SwapGems(TakeNeighbors("right"));
					}
					if(x<-1f)
					{
						Debug.Log("left");
						CristalGameGravity.instance.SwapGems(TakeNeighbors("left"));
					}
				}
				else if(Mathf.Abs(x)<Mathf.Abs(y))
				{
					if(y>1f)
					{
						Debug.Log("top");
						CristalGameGravity.instance.SwapGems(TakeNeighbors("top"));
					}
					if(y<-1f)
					{
						Debug.Log("bot");
						CristalGameGravity.instance.SwapGems(TakeNeighbors("bot"));
					}
				}
				CristalGameGravity.instance.LastGem = null;
			}
		}
	}
	
	/// <summary>
	/// Returns the first neighbor lying strictly that way, or this gem itself when none does or the
	/// direction string matches no case.
	/// </summary>
	Gem TakeNeighbors(string SelectDirection)
	{
		foreach(Gem g in Neighbors)
		{
			switch(SelectDirection)
			{
				case "right":
					if(g.XCoord>XCoord) return g;
					break;
				case "left":
					if(g.XCoord<XCoord) return g;
					break;
				case "top":
					if(g.YCoord>YCoord) return g;
					break;
				case "bot":
					if(g.YCoord<YCoord) return g;
					break;
			}
		}
		
		return this;
	}
	
	void Update()
	{
		
	}
	
	public bool isNeighborWith(Gem g)
	{
		if(Neighbors.Contains(g))
			return true;
		else
			return false;
	}
}
