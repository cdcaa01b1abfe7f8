/*
 * Runs only the base MScene GUI setup and does nothing per frame.
 */
using UnityEngine;

public class Test : MScene
{
    protected override void InitGui()
    {
        base.InitGui();
    }

    void Update()
    {
    }
}
