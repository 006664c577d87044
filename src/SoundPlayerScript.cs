/*
 * Plays one of five assignable clips as a one-shot on the AudioSource of the same object, so
 * repeated sounds overlap instead of cutting each other off.
 */
using UnityEngine;

public class SoundPlayerScript : MonoBehaviour {

	public AudioClip buttonClickSound;
	public AudioClip playerHitSound;
	public AudioClip enemyDeathSound;
	public AudioClip slanderExplosionSound;
	public AudioClip mediKitHitSound;
	public void PlayButtonClickSound()
	{
	GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
	}
	public void PlayerHitSound()
	{
	GetComponent<AudioSource>().PlayOneShot(playerHitSound);
	}
	public void PlayEnemyDeathSound()
	{
	GetComponent<AudioSource>().PlayOneShot(enemyDeathSound);
	}
	public void PlaySlanderExplosionSound()
	{
	GetComponent<AudioSource>().PlayOneShot(slanderExplosionSound);
	}
	public void PlayMediKitHit()
	{
	GetComponent<AudioSource>().PlayOneShot(mediKitHitSound);
	}
}
