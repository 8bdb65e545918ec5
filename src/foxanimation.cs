/*
 * Parses an XML description into an anim of parts, each holding x, y, rotation and picture per
 * frame. On setup it makes one sprite child per part and steps through the frames at fps, moving
 * and repainting the children. Sorting order per part comes from fox.depthof, so
 * fox.initfoxanidepth must have run for depths to apply; otherwise list order is used. Update runs
 * even while g.paused is set.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using UnityEngine;

// An animation of parts (child objects), read from Resources/foxani/<name>.xml.
public class foxanimation : MonoBehaviour {
	public class part {
		public string name;
		public int depth = -1;
		public float[] x, y, r;
		public string[] pic;
	}
	public class anim {
		public string name;
		public float fps = 30;
		public int totalframes;
		public List<part> parts = new List<part>();
	}

	public bool ignoreTimeScale;
	public anim data;
	Transform[] parts;
	int frame;
	float t;

	public int currentframe { get { return frame; } }
	public int totalframes { get { return data == null ? 0 : data.totalframes; } }

	// <foxani fps="30"><part name="a" pic="p" depth="0"><f x="0" y="0" r="0" pic="p2"/>...</part></foxani>
	public static anim parse(string name, string xml) {
		anim a = new anim();
		a.name = name;
		XElement root = XDocument.Parse(xml).Root;
		a.fps = num(root, "fps", 30);
		// The frame count is the frames attribute raised to the longest part, and never below 1:
		// frames="5" with parts of 3 and 8 f elements gives 8.
		a.totalframes = (int)num(root, "frames", 0);
		List<XElement> ps = new List<XElement>(root.Elements("part"));
		foreach (XElement pe in ps) a.totalframes = Mathf.Max(a.totalframes, new List<XElement>(pe.Elements("f")).Count);
		a.totalframes = Mathf.Max(1, a.totalframes);
		foreach (XElement pe in ps) {
			part p = new part();
			p.name = (string)pe.Attribute("name") ?? "part" + a.parts.Count;
			p.depth = (int)num(pe, "depth", -1);
			int n = a.totalframes;
			p.x = new float[n]; p.y = new float[n]; p.r = new float[n]; p.pic = new string[n];
			List<XElement> fs = new List<XElement>(pe.Elements("f"));
			string pic = (string)pe.Attribute("pic");
			float px = 0, py = 0, pr = 0;
			for (int i = 0; i < n; i++) {
				// a frame not given keeps the one before
				if (i < fs.Count) {
					px = num(fs[i], "x", px);
					py = num(fs[i], "y", py);
					pr = num(fs[i], "r", pr);
					pic = (string)fs[i].Attribute("pic") ?? pic;
				}
				p.x[i] = px; p.y[i] = py; p.r[i] = pr; p.pic[i] = pic;
			}
			a.parts.Add(p);
		}
		return a;
	}
	static float num(XElement e, string att, float def) {
		XAttribute at = e.Attribute(att);
		float v;
		// Invariant culture reads "0.5" the same in every locale; a missing or unreadable
		// attribute gives the default, which for frame values is the previous frame's value.
		return at != null && float.TryParse(at.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
	}

	public void setup(anim a, string layer, int order) {
		data = a;
		frame = 0;
		t = 0;
		parts = new Transform[a.parts.Count];
		for (int i = 0; i < parts.Length; i++) {
			part p = a.parts[i];
			// Children are indexed like data.parts, which sort and show rely on.
			parts[i] = fox.spriteobj(p.name, 0, 0, transform).transform;
		}
		sort(layer, order);
		show();
	}
	public void sort(string layer, int order) {
		for (int i = 0; parts != null && i < parts.Length; i++)
			if (parts[i] != null) fox.sortit(parts[i].gameObject, layer, order + fox.depthof(data.name, data.parts[i].name, i));
	}
	void Update() {
		if (data == null) return;
		t += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float step = 1f / Mathf.Max(1, data.fps);
		// Catches up several frames in one update if needed: at fps 30, a 0.1 s frame advances
		// about three steps, wrapping at totalframes. Unscaled time keeps it running at timeScale
		// 0.
		while (t >= step) {
			t -= step;
			frame = (frame + 1) % data.totalframes;
			show();
		}
	}
	void show() {
		for (int i = 0; i < parts.Length; i++) {
			if (parts[i] == null) continue;
			part p = data.parts[i];
			parts[i].localPosition = new Vector3(p.x[frame], p.y[frame], parts[i].localPosition.z);
			parts[i].localEulerAngles = new Vector3(0, 0, p.r[frame]);
			tk2dSprite s = parts[i].GetComponent<tk2dSprite>();
			// Repaints only when the picture changes; an empty picture keeps the current one.
			if (!string.IsNullOrEmpty(p.pic[frame]) && s != null && s.CurrentSprite?.name != p.pic[frame]) fox.setpic(s, p.pic[frame]);
		}
	}
}
