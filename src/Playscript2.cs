/*
 * On start, plays tut.mp4 full screen on a handheld device with a black background, minimal
 * controls and aspect-fit scaling.
 */
using UnityEngine;


public class Playscript2 : MonoBehaviour {

	public Texture btnTexture;

	void Start () {
		PlayStreamingVideo();
	}

	string movPath = "tut.mp4";

	void PlayStreamingVideo()
	{
		Handheld.PlayFullScreenMovie(movPath, Color.black, FullScreenMovieControlMode.Minimal, FullScreenMovieScalingMode.AspectFit);

	}


}
