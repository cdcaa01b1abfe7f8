/*
 * Applies the set sorting layer and order to the renderer on the first Update and records the
 * layer's name; reSort repeats this on the next frame.
 */
using UnityEngine;

public class MSortingLayer : MonoBehaviour
{
    private bool once;
    public int layerID = 3;
    public string layerNameByID = string.Empty;
    public int orderInLayer = 3;

    private void Start()
    {
        this.once = false;
    }

    private void Update()
    {
        if (!this.once)
        {
            if (GetComponent<Renderer>() != null)
            {
                GetComponent<Renderer>().sortingLayerID = this.layerID;
                GetComponent<Renderer>().sortingOrder = this.orderInLayer;
                this.layerNameByID = GetComponent<Renderer>().sortingLayerName;
            }
            // This is set even when there is no renderer, so it is not tried again until reSort.
            this.once = true;
        }
    }

    public void reSort()
    {
        this.once = false;
    }
}
