/*
 * Places the object at x -1.1, with a height that tracks score progress toward scoreTargetEndless,
 * on a lower or upper track chosen by level.
 */
using UnityEngine;

public class GoldDragedController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Score.currentLevel>60){
			// Past level 60 the track cycles every 55 levels. Level 61 gives 6, the lower track;
			// level 86 gives 31, the upper; level 115 wraps to 5.
			if(5 + (Score.currentLevel-60)%55<=30){
				if(Score.score*100/Score.scoreTargetEndless>=100){
					transform.position = new Vector3(-1.1f, 1.4f, 0);
				}else{
					// Progress is an integer percent: score 450 of 900 gives 50, so y = 1.02 +
					// 0.19 = 1.21, capped at 1.4 from 100 on.
					transform.position = new Vector3(-1.1f, 1.02f+0.38f*((Score.score*100/Score.scoreTargetEndless))/100, 0);
				}
			}else{
				if(Score.score*100/Score.scoreTargetEndless>=100){
					transform.position = new Vector3(-1.1f, 1.6f, 0);
				}else{
					transform.position = new Vector3(-1.1f, 1.22f+0.38f*((Score.score*100/Score.scoreTargetEndless))/100, 0);
				}
			}
		}else if(Score.currentLevel<=30){
			if(Score.score*100/Score.scoreTargetEndless>=100){
				transform.position = new Vector3(-1.1f, 1.4f, 0);
			}else{
				transform.position = new Vector3(-1.1f, 1.02f+0.38f*((Score.score*100/Score.scoreTargetEndless))/100, 0);
			}
		}else{
			if(Score.score*100/Score.scoreTargetEndless>=100){
				transform.position = new Vector3(-1.1f, 1.6f, 0);
			}else{
				transform.position = new Vector3(-1.1f, 1.22f+0.38f*((Score.score*100/Score.scoreTargetEndless))/100, 0);
			}
		}
	}
}
