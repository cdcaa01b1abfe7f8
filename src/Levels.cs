/*
 * Builds the level-select screen as a cols × raws grid of clones of the tile template spread over
 * worldGameArea, each numbered from 1. Tiles below profile.levels show their stars and load the
 * Game scene with their index as currentLevel; the rest are disabled. OnResize repositions the
 * same buttons with the layout math of showBtns, so the two must change together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Levels : MScene
{
    public GameObject tile;
    public int cols = 4;
    public int raws = 4;
    private List<GameObject> btns;

    protected override void InitGui()
    {
        base.InitGui();

        getButton("BackBtn").onClick = delegate(MButton target)
        {
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };

        getButton("BackBtn").onDown = delegate(MButton target)
        {
            getSound("DownSnd").play();
        };

        // Acts on press rather than release and starts level 0 directly.
        getButton("ResumeBtn").onDown = delegate(MButton target)
        {
            getSound("DownSnd").play();
            MApplication.instance.currentLevel = 0; 
            Application.LoadLevel("Game");
        };

        distribToLayer();
        
        showBtns();
    }

    private void showBtns()
    {
        btns = new List<GameObject>();

        float topMargin = 0;
        // topMargin is how far the Back button reaches past the gap between the view and game
        // areas. It shrinks the rows and scales the tiles: a game height of 10 with a margin of 1
        // gives a scale of 0.9.
        float height = getButton("BackBtn").height * 1 - Mathf.Abs(MApplication.instance.worldViewArea.y - MApplication.instance.worldGameArea.y);
        if (height > 0)
        {
            topMargin = height;
        }
        
        // With a game width of 8 and 4 cols, wx is 2 and column 0 is centred at x + 1.
        float wx = (MApplication.instance.worldGameArea.width) / cols;
        float wy = (MApplication.instance.worldGameArea.height - topMargin) / raws;

        for (int i = 0; i < raws; ++i)
        {
            for (int j = 0; j < cols; ++j)
            {
                float cx = MApplication.instance.worldGameArea.x + wx * (j + 0.5f);
                // Rows count downward from the top edge, taken as |yMin|.
                float cy = Mathf.Abs(MApplication.instance.worldGameArea.yMin) - wy * (i + 0.5f); 

                GameObject obj = (GameObject)Instantiate(tile, new Vector3(cx, cy - topMargin + (MApplication.instance.useStars ? 0.05f : 0), 0), Quaternion.identity);

                float scale = (MApplication.instance.worldGameArea.height - topMargin) / (MApplication.instance.worldGameArea.height);

                obj.transform.localScale = new Vector3(scale, scale, scale);

                MLevelButton btn = obj.GetComponent(typeof(MLevelButton)) as MLevelButton;

                int stars = MApplication.instance.profile.getStars(i * cols + j);

                int levels = MApplication.instance.profile.levels;

                // i * cols + j is the zero-based level index; with levels at 3, tiles 1 to 3 are
                // playable.
                if (i * cols + j < levels)
                {

                    btn.SetStars(stars);


                    btn.onClick = delegate(MButton target)
                    {
                        getSound("UpSnd").play();
                        // The position in btns equals i * cols + j because tiles are added in that
                        // order.
                        MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);                        
                        Application.LoadLevel("Game");
                    };  

                    btn.onDown = delegate(MButton target)
                    {
                        getSound("DownSnd").play();
                    };  
                }
                else
                {
                    btn.enable = false;
                }

                MLabel idx = obj.GetComponentInChildren(typeof(MLabel)) as MLabel;
                idx.text = (i * cols + j + 1).ToString();

                btns.Add(obj);
            }
        }
        Destroy(tile);
    }

    protected override void OnResize()
    {
        base.OnResize();

        float topMargin = 0;
        float height = getButton("BackBtn").height * 1 - Mathf.Abs(MApplication.instance.worldViewArea.y - MApplication.instance.worldGameArea.y);
        if (height > 0)
        {
            topMargin = height;
        }

        float wx = (MApplication.instance.worldGameArea.width) / cols;
        float wy = (MApplication.instance.worldGameArea.height - topMargin) / raws;

        for (int i = 0; i < raws; ++i)
        {
            for (int j = 0; j < cols; ++j)
            {
                // Relies on btns being filled by showBtns in the same row-major order.
                GameObject obj = btns[i * cols + j];
                MButton btn = (MButton)obj.GetComponent(typeof(MButton));
                btn.x = MApplication.instance.worldGameArea.x + wx * (j + 0.5f);
                btn.y = Mathf.Abs(MApplication.instance.worldGameArea.yMin) - wy * (i + 0.5f) - topMargin + (MApplication.instance.useStars ? 0.05f : 0);
            }
        }
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        Application.LoadLevel("Menu");
    }
}
