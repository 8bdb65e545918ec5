/*
 * Steps a three-page instruction panel forward on each next() call, with state tracking the page
 * from 1 to 3. started attaches the first instruction animation as mc and starts two coroutines:
 * addtrail builds a trail under the "instrail" object, and animate plays the three tweens. Every
 * frame after that, animate sets ignoreTimeScale and the "UI" layer on each foxanimation under mc,
 * and clears the trail on mc's first and last frame. Page 2 swaps in a second animation with a
 * fresh trail, and page 3 destroys the animation and stops animate. The third press either loads
 * "start" or removes the panel's parent.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using TMPro;
using TouchScript.Gestures.TransformGestures;
using UnityEngine;

public class UIinstructions : foxmovieclip {

    public Localize txt;
    public GameObject txt2;
    public GameObject avoids;
    public DOTweenAnimation title;
    public DOTweenAnimation bg;
    public DOTweenAnimation button;
    public tk2dUIItem buttonnext;
    public GameObject energybar;
    public LocalizedString holdToRun;
    public LocalizedString thingsToAvoid;
    private TrailRenderer trail;
    private foxanimation mc;
    private GameObject insgo;
    private foxanimation[] allfoxanim;
    private Coroutine animating;

    private int state = 1; //1 overview, 2 how to play, 3 things to avoid

    public override void awaken() {
        sortinglayer = "all";
        sortingorder = 815;

        if (fox.currentscene() == "insscreen") fox.cekscreenextents();

        // Takes over button group 2 and then turns buttonnext back on, so it is the one control
        // left active in that group.
        fox.disableallbuttons(2); //instructions
        fox.enablebutton(buttonnext);
    }

    public override void started() {
        fox.fadescreen(0.02f, "#FFFFFF");
        insgo = fox.attachani("instruction1", 0, 0, tr, sortinglayer, sortingorder);
        mc = fox.getfoxani(insgo);

        StartCoroutine(addtrail());
        animating = StartCoroutine(animate());
    }

    private IEnumerator addtrail() {
        // Waits one frame before looking up "instrail", so the lookup happens after the animation
        // attached in started or next has had a frame; the new trail is parented under that
        // object.
        yield return null;
        Transform body = GameObject.Find("instrail").transform;
        trail = fox.make("trailinstruction", 0, 0, body).GetComponent<TrailRenderer>();
        yield return null;

    }

    private IEnumerator animate() {
        // trail.Clear() below needs addtrail to have assigned trail by now; both coroutines begin
        // with a one-frame wait.
        yield return null;
        title.DOPlay();
        bg.DOPlay();
        button.DOPlay();
        trail.Clear();

        while (true) {
            if (mc != null) {
                // Rescanned every frame because next() replaces mc with a new animation, whose
                // children also need ignoreTimeScale and the UI layer.
                allfoxanim = mc.gameObject.GetComponentsInChildren<foxanimation>();
                foreach (foxanimation ani in allfoxanim) {
                    ani.ignoreTimeScale = true;

                    foreach (Transform child in ani.transform) {
                        fox.setlayer(child.gameObject, "UI");
                    }
                }

                // Clearing on the first and last frame keeps the trail from drawing a streak
                // across the jump between passes of the animation.
                if (mc.currentframe == mc.totalframes - 1 || mc.currentframe == 0) {
                    if (trail != null) trail.Clear();
                }
            }

            yield return null;
        }
    }

    public void next() {
        if (state == 1) {
            state = 2;
            txt.Term = holdToRun.mTerm;
            txt2.SetActive(true);
            fox.jiggle(txt.transform, 1.6f, 1f, 0.8f, 1, true, 0f);
            fox.jiggle(txt2.transform, 1.6f, 1f, 0.8f, 1, true, 0f);

            // The old animation is destroyed before the second one is attached at x -0.2, and mc
            // is repointed so that animate() handles the new one on its next frame.
            Destroy(mc.gameObject);
            insgo = fox.attachani("instruction2", -0.2f, 0, tr, sortinglayer, sortingorder);
            mc = fox.getfoxani(insgo);
            StartCoroutine(addtrail());
        } else if (state == 2) {
            state = 3;
            txt.GetComponent<TextMeshPro>().text = string.Empty;
            txt2.GetComponent<Localize>().Term = thingsToAvoid.mTerm;
            avoids.SetActive(true);
            fox.jiggle(txt2.transform, 1.6f, 1f, 0.7f, 1, true, 0f);
            fox.jiggle(avoids.transform, 1.5f, 1f, 1f, 1, true, 0f);

            // The energy bar and animation go away on the last page, and animate is stopped so it
            // no longer rescans or clears the trail.
            Destroy(energybar);
            Destroy(mc.gameObject);
            StopCoroutine(animating);
        } else if (state == 3) {
            // When opened in the "insscreen" scene the panel leads into "start"; anywhere else it
            // restores button group 2, fades, and removes its own parent object.
            if (fox.currentscene() == "insscreen") {
                commonclass.loadscene("start");
                fox.disableallbuttons(1); //start
            } else {
                fox.enableallbuttons(2);
                fox.fadescreen(0.02f, "#FFFFFF");
                Destroy(tr.parent.gameObject);
            }
        }
        fox.playbuttonsfx();
    }
}
