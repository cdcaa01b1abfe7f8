/*
 * Scrolls an object by speed times direction each frame and can drag the main camera along with
 * it. For looping backgrounds, Start sorts the children that have renderers from left to right and
 * lays the first two end to end. Update then moves any part that has slid out of view on the left
 * to just after the rightmost part. All movement stops while the pause or finish screen is shown,
 * or while no object named frog exists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class ScrollingScript : MonoBehaviour
{

    public Vector2 speed;
    public Vector2 direction;
    public bool isLinkedToCamera;
    public bool isLooping;

    List<Transform> backgroundPart;
    public List<GameObject> PersArray;

    void Start()
    {
        PersArray = new List<GameObject>();
        if (isLooping)
        {
            backgroundPart = new List<Transform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.GetComponent<Renderer>() != null)
                {
                    backgroundPart.Add(child);
                }
            }
            // Sorting by x makes index 0 the leftmost part, and Update relies on the list staying
            // in left-to-right order.
            backgroundPart = backgroundPart.OrderBy(t => t.position.x).ToList();


            if (backgroundPart[0] != null && backgroundPart[1] != null)
            {
                // Converts the viewArea screen point to world space, which gives the anchor for
                // the first part.
                Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x, MApplication.instance.viewArea.y));
                // The first part's centre sits half its MSprite width to the right of the anchor
                // point.
                float centerX = pos.x + backgroundPart[0].gameObject.GetComponent<MSprite>().width / 2;
                backgroundPart[0].position = new Vector3(centerX, 0, 0);
                Transform last = backgroundPart[0];
                Vector3 lastPosition = last.transform.position;
                Vector3 lastSize = (last.GetComponent<Renderer>().bounds.max - last.GetComponent<Renderer>().bounds.min);
                // The second part is placed right after the first using the renderer's bounds
                // width, so a first part at x 5 with width 10 puts the second at x 15.
                backgroundPart[1].position = new Vector3(lastPosition.x + lastSize.x, backgroundPart[1].position.y, backgroundPart[1].position.z);
            }
        }

    }


    void Update()
    {
        if (!MPause.shown && !MFinish.shown && GameObject.Find("frog") != null)
        {
            // Multiplies speed and direction component by component, so speed (2, 0) with
            // direction (-1, 0) moves 2 units per second to the left.
            Vector3 move = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
            move *= Time.deltaTime;
            transform.Translate(move);

            if (isLinkedToCamera)
            {
                Camera.main.transform.Translate(move);
            }

            if (isLooping)
            {
                Transform firstChild = backgroundPart.FirstOrDefault();
                if (firstChild != null)
                {
                    if (firstChild.position.x < Camera.main.transform.position.x)
                    {
                        // A part is recycled only once it is out of the camera's view, so the jump
                        // is never seen.
                        if (firstChild.GetComponent<Renderer>().IsVisibleFrom(Camera.main) == false)
                        {
                            Transform lastChild = backgroundPart.LastOrDefault();
                            Vector3 lastPosition = lastChild.transform.position;
                            Vector3 lastSize = (lastChild.GetComponent<Renderer>().bounds.max - lastChild.GetComponent<Renderer>().bounds.min);
                            firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);
                            backgroundPart.Remove(firstChild);
                            // Moving the recycled part to the end keeps the list in left-to-right
                            // order for the next check.
                            backgroundPart.Add(firstChild);
                        }
                    }
                }
            }
        }
    }
}
