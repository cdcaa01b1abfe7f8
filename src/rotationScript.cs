/*
 * Spins the object around z every frame by speed scaled by Time.timeScale, so a zero time scale
 * stops it. An object named hand also starts a repeating saw sound.
 */
using UnityEngine;

public class rotationScript : MonoBehaviour
{

    public float speed;
    private float oldspeed;
    void Start()
    {
        oldspeed = speed;
        if (gameObject.name == "hand")
        {
            soundSaw();
        }
    }

    void soundSaw()
    {
        GameObject.Find("saw").GetComponent<MSound>().play(0f);
        // Schedules itself again, so the saw sound repeats every 1.9 seconds.
        Invoke("soundSaw", 1.9f);
    }

    void Update()
    {
        if (MPause.shown==true&&MFinish.shown==true)
        {
        }
        else
        {
            transform.Rotate(0, 0, speed * Time.timeScale);
        }
    }
}
