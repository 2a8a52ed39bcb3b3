/*
 * Holds the game's sound clips and plays them through the AudioSource on the listnerr object. Each
 * public method plays one clip with PlayOneShot, which lets sounds overlap instead of cutting off
 * the one already playing. The AudioSource is looked up again on every call.
 */
using UnityEngine;

public class SoundPlayerScript : MonoBehaviour {


	
	public AudioClip buttonSound;
	public AudioClip[] enemyDeathSounds;
	public AudioClip explosionSound,brakeSound,bloodSplater,playerHitsound,DeathSoundPlayer,enemyFire,backButtonSound;
	public GameObject listnerr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayButtonClickSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
	}
	public void PlayBackButtonSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(backButtonSound);
	}
	public void PlayBloodSplaterrSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(bloodSplater);
	}
	public void PlayerHitSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(playerHitsound);
	}
	
	public void PlayMyDeathSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(DeathSoundPlayer);
	}
	
	public void PlayEnemyFireSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(enemyFire);
	}
	    

	public void PlayEnemyDeathSound(){
		// Picks one clip at random; the int form of Random.Range excludes its upper bound, so
		// every element can play, and an empty array throws.
		listnerr.GetComponent<AudioSource>().PlayOneShot(enemyDeathSounds[Random.Range(0, enemyDeathSounds.Length)]);
	}
	public void PlayExplosionSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(explosionSound);
	}
	public void PlayBrakeSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(brakeSound);
	}
}
