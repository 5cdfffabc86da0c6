/*
 * Shows an averaged frame rate on the sibling UILabel every half second of game time: red below
 * 10, yellow below 30 and green otherwise.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour
{
	float updateInterval = 0.5f;
	float accum = 0;
	int frames = 0;
	float timeleft;

	void Start(){
		timeleft = updateInterval;
	}

	void Update(){    
		timeleft -= Time.deltaTime;
		// Sums the rate of each frame; for example, 30 frames of 1/60 s each average to 60.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
     
		if (timeleft <= 0.0f){
			float fps = accum / frames;
			GetComponent<UILabel>().text = string.Format("{0:F2} FPS",fps);

			if(fps < 10f){
				GetComponent<UILabel>().color = Color.red;
			}else if(fps < 30f){
				GetComponent<UILabel>().color = Color.yellow;
			}else{
				GetComponent<UILabel>().color = Color.green;
			}
          
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
