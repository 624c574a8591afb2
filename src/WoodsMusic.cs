/*
 * Keeps one music object alive across scene loads. Its pitch bends toward 0.75 in WoodsSpherical
 * and its volume toward 0 in WoodsAltar, both recover elsewhere, and the object removes itself in
 * RoloHub.
 */
using UnityEngine;

public class WoodsMusic : MonoBehaviour {
	AudioSource audio;
	// Use this for initialization
	void Start () {
		if(GlobalVariables.woodsMusicPlaying){
			Destroy(this.gameObject);
		}else{
			GlobalVariables.woodsMusicPlaying = true;
		}
		DontDestroyOnLoad(this.gameObject);
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "RoloHub"){
			GlobalVariables.woodsMusicPlaying = false;
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName == "WoodsSpherical" && audio.pitch > .75f){
			audio.pitch -= Time.deltaTime;
		}
		if(Application.loadedLevelName != "WoodsSpherical" && audio.pitch < 1 ){
			audio.pitch += Time.deltaTime;
		}
		
		if(Application.loadedLevelName == "WoodsAltar" && audio.volume > 0){
			audio.volume -= Time.deltaTime;
		}
		if(Application.loadedLevelName != "WoodsAltar" && audio.volume < .75f){
			audio.volume += Time.deltaTime;
		}
		
		// Each step moves a full deltaTime and can overshoot, so the clamps pull the value back:
		// pitch 0.76 minus 0.02 gives 0.74, which becomes 0.75.
		if(audio.pitch > 1){
			audio.pitch = 1;
		}
		if(audio.pitch < .75f){
			audio.pitch = .75f;
		}
		
		if(audio.volume > .75f){
			audio.volume = .75f;
		}
		
		if(audio.volume < 0){
			audio.volume = 0;
		}
	}
}
