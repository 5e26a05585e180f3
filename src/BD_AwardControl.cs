/*
 * On start, plays the cheer sound on a 2D audio source and spawns the particle prefab 3.1 units
 * above this object, using this object's rotation.
 */
using UnityEngine;

public class BD_AwardControl : MonoBehaviour {

	public GameObject particlePrefab;
	public AudioClip yeahSound;
	AudioSource audioSource;

	void Start () {
		audioSource = GetComponent<AudioSource>();
		audioSource.spatialBlend = 0f;
		SoundManager.PlaySFX(audioSource, yeahSound, false, 0f, 1f, float.MaxValue);
		Vector3 posParticle = new Vector3(transform.position.x,transform.position.y+3.1f,transform.position.z);
		// 粒子的位置就是 汽车上面，再高一点点
		Instantiate(particlePrefab,posParticle, transform.rotation);
	}

}
