/*
 * An MSprite subclass whose mouse handlers and GoHome have empty bodies.
 */
using UnityEngine;

public class downScript : MSprite
{
    void OnMouseDown()
    {

    }

    void OnMouseUp()
    {

    }


    void OnMouseDrag()
    {

    }

	public void GoHome()
	{

	}
}
