/*
 * Subclasses override awaken, started, loop and removed instead of Unity's messages, and loop is
 * skipped while g.paused is nonzero. It wraps the transform as x, y, r, scale and world position.
 * It also keeps a sorting layer and order, applied to its own renderers and to its act child, the
 * animation object built from a name through fox.attachani.
 */
using UnityEngine;

// Base of most game scripts: engine messages go to awaken/started/loop/removed.
public class foxmovieclip : MonoBehaviour {
	public int d;
	public float wid;
	public tk2dSprite sprite;
	string _layer;
	int _order;
	string _act;
	GameObject _actgo;

	void Awake() {
		// The sprite is found before awaken so overrides can use it.
		if (sprite == null) sprite = GetComponent<tk2dSprite>();
		awaken();
	}
	void Start() {
		started();
	}
	void Update() {
		if (g.paused == 0) loop();
	}
	void OnDestroy() {
		removed();
	}
	public virtual void awaken() {
	}
	public virtual void started() {
	}
	public virtual void loop() {
	}
	public virtual void removed() {
	}
	public void die() {
		// Unity's overloaded null check makes die on an already destroyed component do nothing.
		if (this != null) Destroy(gameObject);
	}

	public GameObject go { get { return gameObject; } }
	public Transform tr { get { return transform; } }
	public float x {
		get { return tr.localPosition.x; }
		set { Vector3 p = tr.localPosition; p.x = value; tr.localPosition = p; }
	}
	public float y {
		get { return tr.localPosition.y; }
		set { Vector3 p = tr.localPosition; p.y = value; tr.localPosition = p; }
	}
	// rotation about z in degrees, -180..180
	public float r {
		// Euler z comes back as 0 to 360, so 270 reads as -90.
		get { float a = tr.localEulerAngles.z % 360; return a > 180 ? a - 360 : (a <= -180 ? a + 360 : a); }
		set { tr.localEulerAngles = new Vector3(0, 0, value); }
	}
	public float wx { get { return tr.position.x; } }
	public float wy { get { return tr.position.y; } }
	public float scaleY {
		get { return tr.localScale.y; }
		set { Vector3 s = tr.localScale; s.y = value; tr.localScale = s; }
	}
	public string sortinglayer {
		get { return _layer; }
		set { _layer = value; sort(); }
	}
	public int sortingorder {
		get { return _order; }
		set { _order = value; sort(); }
	}
	// its own renderers and its act
	void sort() {
		foreach (Renderer rd in GetComponents<Renderer>()) {
			if (_layer != null) rd.sortingLayerName = _layer;
			rd.sortingOrder = _order;
		}
		if (actgo != null) fox.sortit(actgo, _layer, _order);
	}
	// the object playing the act: made by act, or the prefab's own "act" child
	public GameObject actgo {
		get {
			if (_actgo == null) {
				Transform t = tr.Find("act");
				if (t != null) _actgo = t.gameObject;
			}
			return _actgo;
		}
	}
	public string act {
		get { return _act; }
		set {
			_act = value;
			GameObject old = actgo;
			// A clip name on an act that already has a tk2d animator just plays that clip;
			// anything else destroys the old act and builds a new one named "act" so that actgo
			// finds it.
			if (old != null && g.foxclips.ContainsKey(value)) {
				tk2dSpriteAnimator an = old.GetComponent<tk2dSpriteAnimator>();
				if (an != null) {
					fox.playclip(old, value);
					return;
				}
			}
			if (old != null) Destroy(old);
			_actgo = fox.attachani(value, 0, 0, tr, _layer, _order);
			if (_actgo != null) _actgo.name = "act";
		}
	}
}
