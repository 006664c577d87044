/*
 * Slides the object from StartPosition toward EndPosition over three seconds, eased by MoveCurve,
 * each time the object is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class panelAnimationScript : MonoBehaviour {

	public AnimationCurve MoveCurve;
	public Vector3 StartPosition = new Vector3(0f,0f,0f);
	public Vector3 EndPosition = new Vector3(0f,0f,0f);

	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		StartCoroutine (Move (StartPosition, EndPosition, MoveCurve, 3f));
	}

	IEnumerator Move (Vector3 pos1, Vector3 pos2, AnimationCurve ac, float time){
		var timer = 0f;

		while (timer <= time) {
			// The curve is sampled at elapsed time divided by duration, so 1.5 of 3 seconds
			// samples it at 0.5.
			transform.position = Vector3.Lerp (pos1, pos2, ac.Evaluate(timer/time));
			timer += Time.deltaTime;
			yield return null;
		}
	}
}
