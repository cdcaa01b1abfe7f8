using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{

    public Transform cubeA;
    public Transform cubeB;


    void Start()
    {
        // Setup is required before using DOTween, but this is only an example. If you need to change some setup option you should do it in an initialisation script [http://dotween.demigiant.com/documentation.php#initialisationAndSetup]
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);


        // CUBE A //
        // Moves by (-2, 2, 0) relative to its current position, with infinite yoyo loops
        cubeA.DOMove(new Vector3(-2F, 2F, 0f), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        // CUBE B //
        // Same movement, created with the generic DOTween.To method
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2F, 2F, 0f), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

    }
}
