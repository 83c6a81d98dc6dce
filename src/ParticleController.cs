/*
 * Destroys its GameObject once its particle system has stopped playing.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {

	void FixedUpdate () {

		if (GetComponent<ParticleSystem> ().isStopped) {

			Destroy (gameObject);

		}
		}
	}
