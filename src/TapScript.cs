/*
 * Handles the true and false answer buttons of the yes/no game on press, by mouse or touch.
 * Counter acts as a lock: a press is accepted only when the pause menu is hidden and Counter is 0.
 * The lock stays raised until initrest resets the round 0.3 s later.
 */
using UnityEngine;

public class TapScript : MultiTouch {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		onClick();
	}
	
	public override void OnTouchBegan()
	{
		base.OnTouchBegan();
		onClick();
	}

	void onClick() {
		if(!MPause.shown && YesNoGame.instance.Counter == 0) {
			YesNoGame.instance.Counter++;
			// Any other object name still takes the lock and schedules initrest.
			switch(gameObject.name) {
			case "TrueBtn":
				if(GameObject.Find("contPers").GetComponent<circleGame>().trueAnswer) {
					// A correct answer adds the current bonus, which then grows by one up to 5:
					// with bonus 3 the score rises by 3 and the bonus becomes 4. A wrong answer
					// drops the bonus back to 1.
					YesNoGame.instance.score += YesNoGame.instance.BonusCount;
					YesNoGame.instance.TotalScore += YesNoGame.instance.BonusCount;
					if(YesNoGame.instance.BonusCount < 5)
						YesNoGame.instance.BonusCount++;
					YesNoGame.instance.setScore(YesNoGame.instance.score);
					GameObject.Find("winsound").GetComponent<MSound>().play();
				} else {
					YesNoGame.instance.BonusCount = 1;
					GameObject.Find("error").GetComponent<MSound>().play();
				}
				break;
			case "FalseBtn":
				if(!GameObject.Find("contPers").GetComponent<circleGame>().trueAnswer) {
					YesNoGame.instance.score += YesNoGame.instance.BonusCount;
					YesNoGame.instance.TotalScore += YesNoGame.instance.BonusCount;
					if(YesNoGame.instance.BonusCount < 5)
						YesNoGame.instance.BonusCount++;
					YesNoGame.instance.setScore(YesNoGame.instance.score);
					GameObject.Find("winsound").GetComponent<MSound>().play();
				} else {
					YesNoGame.instance.BonusCount = 1;
					GameObject.Find("error").GetComponent<MSound>().play();
				}
				break;
			default:
				break;
			}
			Invoke("initrest",0.3f);
		}

	}

	void initrest() {
		// Restarts the round first, then releases the lock so the next press is accepted.
		GameObject.Find("contPers").GetComponent<circleGame>().Restart();
		GameObject.Find("contPers").GetComponent<circleGame>().isChoosenAnswer = true;
		YesNoGame.instance.Counter = 0;
	}
}
