using UnityEngine;

/// <summary>
/// The level 9 generator: tapped, it takes the tag Gen that ScoreScript waits for.
/// </summary>
public class GeneratorScript : MonoBehaviour {

	void OnMouseDown () {
	gameObject.tag = "Gen";
	}
}
