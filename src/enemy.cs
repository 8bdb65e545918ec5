/*
 * A hittable object registers itself in g.en through initenemy and patrols between xmin and xmax
 * until hit. When hit, it either stops (bonus names) or flies off in an arc paying coins, and it
 * leaves g.en when destroyed.
 */
using UnityEngine;

// Base of the people, letters, pencils and flyers that the player can hit.
public class enemy : foxmovieclip {
	public string nama;
	public float xs, ys, grav, hei, xmin, xmax;
	public bool uda;
	float _flip = 1;
	bool udacar;

	public float hwid { get { return wid / 2; } }
	// facing: 1 or -1, mirrors the object
	public float flipX {
		get { return _flip; }
		set {
			_flip = value;
			Vector3 s = tr.localScale;
			s.x = Mathf.Abs(s.x) * (value < 0 ? -1 : 1);
			tr.localScale = s;
		}
	}
	public void initenemy() {
		// A spawned copy named "bonus3(Clone)" becomes "bonus3", the name that hit() and act look
		// for.
		nama = name.Replace("(Clone)", string.Empty);
		if (g.foxclips.ContainsKey(nama) || g.foxani.ContainsKey(nama)) act = nama;
		g.en.Add(this);
		g.enemycount++;
	}
	public void setsize(float w, float h) {
		wid = w;
		hei = h;
	}
	public Transform getchild(string n) {
		return tr.Find(n);
	}
	public void move() {
		if (uda) {
			// knocked away
			x += xs;
			y += ys;
			// Gravity is applied per frame and not scaled by g.timeska: with ys 0.2 and grav
			// 0.012, it starts falling after about 17 frames.
			ys -= grav;
			return;
		}
		x += xs * g.timeska;
		if ((xs < 0 && x < xmin) || (xs > 0 && x > xmax)) {
			xs = -xs;
			flipX = -flipX;
		}
	}
	public void cekout() {
		if (wx < g.camxmin - 3 || y < g.yland - 10) die();
	}
	public virtual void hit() {
		if (uda) return;
		uda = true;
		string n = nama ?? string.Empty;
		if (n == "bonus3") fox.make("alanflyaway", x, y, tr.parent);
		if (n == "bonus4") fox.make("bonus4fly", x, y, tr.parent);
		// Any name containing "bonus" just stops and pays no coins.
		if (n.Contains("bonus")) {
			xs = 0;
			return;
		}
		xs = 0.08f + fox.randomf(0.04f);
		ys = 0.18f + fox.randomf(0.06f);
		grav = 0.012f;
		int bonus = 2;
		commonclass.makecoins(go, bonus * g.multiplier, 0.3f);
		commonclass.popcoins(bonus * g.multiplier, x, y + hei + 0.3f);
		fox.playsound("zhit");
	}
	// struck by the dinosaur
	public void hitcar() {
		if (udacar) return;
		udacar = true;
		hit();
	}
	public override void removed() {
		g.en.Remove(this);
	}
}
