/*
 * One memory card. Its face, spr[typeCard], shows on its sprite only while it is picked; else the
 * back sprite shows. A tap turns it and hands it to GameMemory.ShowCards, which turns unequal
 * pairs back through ToggleSelector.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
	public bool isSelected;

	public int typeCard;

	public bool isMatched;

	public Sprite back;

	public Sprite[] spr = new Sprite[0];

	public void ToggleSelector()
	{
		isSelected = !isSelected;
		showSide();
	}

	public void CreateCard()
	{
		isMatched = false;
		showSide();
	}

	void showSide()
	{
		GetComponent<SpriteRenderer>().sprite = isSelected ? spr[typeCard] : back;
	}

	void OnMouseDown()
	{
		ToggleSelector();
		GameMemory.instance.ShowCards(this);
	}
}
