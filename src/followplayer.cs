/*
 * Keeps the camera at the player's world x plus offset and at a fixed height, jitters it while a
 * shake lasts, then refreshes the screen extents from the moved camera.
 */
using UnityEngine;

// On the camera: follows the player and keeps the screen extents.
public class followplayer : MonoBehaviour {
	public float offset = 1;
	int shake;
	float basey;

	void Awake() {
		g.camera = GetComponent<Camera>();
		if (g.camera == null) g.camera = gameObject.AddComponent<Camera>();
		basey = transform.localPosition.y;
	}
	void Update() {
		Vector3 p = transform.localPosition;
		if (g.p != null) p.x = g.p.wx + offset;
		p.y = basey;
		if (shake > 0) {
			shake--;
			p.y += fox.randomf(0.2f) - 0.1f;
		}
		transform.localPosition = p;
		fox.cekscreenextents();
	}
	public void shakecam(int n) {
		shake = n;
	}
}
