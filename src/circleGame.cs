/*
 * Runs a colour-word quiz. Each round fills an image with a random colour and shows a colour name
 * that either matches it or is picked at random. A self-rescheduling Invoke drains the image as a
 * timer. When the timer runs out, one life is taken from YesNoGame and a new round starts two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class circleGame : MonoBehaviour {
	
	private int countParts;
	public bool trueAnswer;
	public bool isChoosenAnswer;

	private GameObject[] parts = new GameObject[14];
	public float hardLvl;

	private int id;
	public Image img;

	Color[] colorMass = new Color[7];
	int index;
	Color col;

	// Use this for initialization
	void Start () {
		colorMass[0] = new Color(255f, 0.27450980392f, 0.27450980392f);
		colorMass[1] = new Color(255f, 0.67058823529f, 0.14901960784f);
		colorMass[2] = new Color(255f, 0.83921568627f, 0.20392156862f);
		colorMass[3] = new Color(0.49803921569f, 0.70196078431f, 0.13333333333f);
		colorMass[4] = new Color(0.17647058824f, 0.75686274510f, 255f);
		colorMass[5] = new Color(0.13333333333f, 0.29803921569f, 255f);
		colorMass[6] = new Color(0.74117647059f, 0.12156862745f, 255f);

		// Expects scene objects named "i0" to "i13", one for each slot of parts.
		for (int i = 0; i < parts.Length; i++) {
			parts [i] = GameObject.Find ("i" + i);
		}
		// Restart raises this at once, so the first round plays at level 11.
		this.hardLvl = 10;

		Restart ();
	}

	public void Restart(){
		this.hardLvl++;
		this.id = 13;
		// The index picks the image colour and also the "color"+index localisation key, so the
		// colour table and the text keys must stay in the same order.
		this.index = UnityEngine.Random.Range(0, colorMass.Length);
		this.col = colorMass [this.index];
		this.img.fillAmount = 1f;
		this.img.color = colorMass [this.index];
		// In case 0 the word always names the shown colour. In case 1 it names a random colour,
		// and the answer is true only if that happens to match, which is 1 time in 7.
		switch(UnityEngine.Random.Range(0, 2)){
		case 0:
			this.trueAnswer = true;
			GameObject.Find ("color").GetComponent<Text> ().text = Localization.getText("color"+this.index);
			// The word is always drawn in colour 4, whatever colour it names.
			GameObject.Find ("color").GetComponent<Text> ().color = colorMass [4];
			break;
		case 1:
			int n = UnityEngine.Random.Range(0, colorMass.Length);
			this.trueAnswer = false;
			if (this.index == n) {
				this.trueAnswer = true;
			}
			GameObject.Find ("color").GetComponent<Text> ().text = Localization.getText("color"+n);
			GameObject.Find ("color").GetComponent<Text> ().color = colorMass [4];
			break;
		}
		this.showParts ();
	}

	void showParts () {


			// Each call drains 0.001 and schedules the next one, so a full image takes about 1000
			// steps.
			if (this.img.fillAmount > 0.001f) {
				this.img.fillAmount -= 0.001f;


				// The difficulty step f grows every 50 levels. At level 11, f = 0 and the delay is
				// 1/2 = 0.5 s. At level 50, f = 1 and the delay is 1/1.9 ≈ 0.53 s.
				float f = ((Mathf.Floor (hardLvl / 50)));

				Invoke ("showParts", 1f / (2f - (0.1f * f)));

			} else {
				// Cancels any pending timer step before a life is taken and the next round is
				// queued.
				CancelInvoke ("showParts");
				YesNoGame.instance.CurLifes--;
				Invoke ("Restart", 2);

			}


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
