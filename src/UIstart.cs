/*
 * Title-screen button handlers. play and shop both call removebuttons, which takes button group 1
 * and removes seven title objects with delays that step by 0.06 s. play then sends "begin" to the
 * "start" object, shop activates popshop and popstats, and home reloads "start" with g.skipTitle
 * cleared.
 */
using DG.Tweening;
using UnityEngine;

public class UIstart : foxmovieclip {
    public GameObject popshop;
    public GameObject popstats;

    public void play() {
        fox.playbuttonsfx();
        removebuttons();
        GameObject.Find("start").SendMessage("begin");
    }

    public void shop() {
        removebuttons();
        popshop.SetActive(true);
        popstats.SetActive(true);
        fox.playbuttonsfx();
    }

    public void sound() {
        // Flips the mute state based on g.mute, then refreshes the sound button picture.
        if (g.mute) fox.mute(false);
        else fox.mute(true);
        fox.playbuttonsfx();
        fox.showsoundbutton();
    }

    public void moregames() {
        fox.playbuttonsfx();
    }

    public void leaderboard() {
        fox.playbuttonsfx();
    }

    public void cheat() {
        // Sets coins to 8500 outright instead of adding to them.
        g.coins = 8500;
        fox.playsound("zbuy");
    }

    public void home() {
        fox.disableallbuttons(1); //start
        fox.playbuttonsfx();
        g.skipTitle = false;
        fox.loadscene("start");
    }

    private void removebuttons() {
        // Group 1 is taken first so that no button reacts while the title objects are leaving.
        fox.disableallbuttons(1); //start
        commonclass.removeobject("titletext1", 0);
        commonclass.removeobject("titletext2", 0.06f);
        commonclass.removeobject("buttonstart", 0.12f);
        commonclass.removeobject("buttonsound", 0.18f);
        commonclass.removeobject("buttonleaderboard", 0.24f);
        commonclass.removeobject("buttonmore", 0.30f);
        commonclass.removeobject("buttonshop", 0.36f);
    }
}
