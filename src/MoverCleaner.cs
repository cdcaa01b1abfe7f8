using UnityEngine;
using DG.Tweening;

public class MoverCleaner : MonoBehaviour {

    public Pony Pony;

    // Use this for initialization
    void Start () {
        moveLeft();

    }
    void moveLeft() {
        transform.DOMoveX(-3f, 1f).OnComplete(moveRight);
    }
    void moveRight() {
        transform.DOMoveX(3f, 1f).OnComplete(moveLeft);

    }
    // Update is called once per frame
    void Update () {
	
	}
}
