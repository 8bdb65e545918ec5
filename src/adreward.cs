/*
 * Shows a rewarded ad while holding button group 3, which removed hands back. If the ad is not
 * ready, OnClose runs at once and ends the game. A reward kills bg, waits 0.5 s, respawns g.p and
 * dies. The rewarded flag lets a later OnClose tell a rewarded close from a skipped one.
 */
using System.Collections;
using UnityEngine;

public class adreward : foxmovieclip {
    public GameObject bg;

    public bool rewarded;

    public override void started() {
        fox.disableallbuttons(3); //adreward
        rewarded = false;

        if (AdMob.isReady) AdMob.ShowAd(OnRewarded, OnClose);
        else OnClose();
    }

    private void OnRewarded() {
        StartCoroutine(Respawn());
        // Set here so that an OnClose arriving after the reward skips gameover; StartCoroutine has
        // already run Respawn up to its first wait, which kills bg.
        rewarded = true;
    }

    private void OnClose() {
        if (!rewarded) {
            g.p.gameover();
            die();
        }
    }

    private IEnumerator Respawn() {
        fox.kill(bg, 0);
        yield return new WaitForSeconds(0.5f);

        g.p.respawn();
        die();
    }

    public override void removed() {
        fox.enableallbuttons(3); //adreward
    }
}
