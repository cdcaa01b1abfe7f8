/*
 * A level tile: a button whose children "star1".."star3" show the stars won on the level.
 */
using UnityEngine;

public class MLevelButton : MButton
{
	public void SetStars(int n)
	{
		for (int i = 1; i <= 3; i++)
		{
			Transform star = transform.Find("star" + i);
			if (star != null)
			{
				star.gameObject.SetActive(i <= n);
			}
		}
	}
}
