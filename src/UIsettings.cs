/*
 * Settings panel that holds button group 1 while enabled, subscribes each assigned button to its
 * handler, and drops in from 5 units above its resting height. Apart from privacy and terms, each
 * handler ignores presses while the panel is tweening. Sound toggles g.mute and swaps the button
 * picture. Credits and achievements spawn their popups when no copy exists yet, language activates
 * languagemenu, and rate opens one of two store pages chosen by installer name. close lifts the
 * panel and restores the fade cover, and deactivate resets y before hiding it.
 */
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;

public class UIsettings : foxmovieclip {
    public tk2dUIItem buttonlanguage;
    public tk2dUIItem buttonachievements;
    public tk2dUIItem buttonrate;
    public tk2dUIItem buttoninfo;
    public tk2dUIItem buttonsound;
    public tk2dUIItem buttonclose;
    public tk2dUIItem buttonprivacy;
    public tk2dUIItem buttonterms;

    public GameObject languagemenu;

    private float ypos;

    private void OnEnable() {
        fox.disableallbuttons(1);  //settings
        fox.enablebuttonsinchildren(go);

        // Each += here has a matching -= in OnDisable, so reopening the panel keeps one
        // subscription per button.
        if (buttonlanguage != null) buttonlanguage.OnClick += language;
        if (buttonachievements != null) buttonachievements.OnClick += achievements;
        if (buttonrate != null) buttonrate.OnClick += rate;
        if (buttoninfo != null) buttoninfo.OnClick += credits;
        if (buttonsound != null) buttonsound.OnClick += sound;
        if (buttonclose != null) buttonclose.OnClick += close;
        if (buttonprivacy != null) buttonprivacy.OnClick += privacy;
        if (buttonterms != null) buttonterms.OnClick += terms;

        // ypos is read on every enable, and deactivate writes it back to y, so each opening starts
        // from the same resting height.
        ypos = y;
        y = y + 5;
        tr.DOMoveY(ypos, 1).SetEase(Ease.OutElastic);
        showsoundbutton();
        // Paired with fadecover(true) in close and in UIpopup's close.
        fox.fadecover(false);
    }

    private void OnDisable() {
        if (buttonlanguage != null) buttonlanguage.OnClick -= language;
        if (buttonachievements != null) buttonachievements.OnClick -= achievements;
        if (buttonrate != null) buttonrate.OnClick -= rate;
        if (buttoninfo != null) buttoninfo.OnClick -= credits;
        if (buttonsound != null) buttonsound.OnClick -= sound;
        if (buttonclose != null) buttonclose.OnClick -= close;
        if (buttonprivacy != null) buttonprivacy.OnClick -= privacy;
        if (buttonterms != null) buttonterms.OnClick -= terms;

        fox.enableallbuttons(1);  //settings
    }

    private void showsoundbutton() {
        // The picture follows g.mute, so it is set on each enable and after each toggle.
        if (g.mute) fox.setpic(buttonsound.gameObject, "button_sound_off");
        else fox.setpic(buttonsound.gameObject, "button_sound_on");
    }

    private void sound() {
        if (tr.IsTweening()) return;
        fox.mute(!g.mute);
        fox.playbuttonsfx();
        showsoundbutton();
    }

    private void credits() {
        if (tr.IsTweening()) return;
        // A press while a "popcredits(Clone)" object exists is ignored, so only one credits popup
        // is made.
        if (fox.find("popcredits(Clone)")) return;
        fox.playbuttonsfx();
        fox.make("popcredits");
    }

    private void privacy() {
        // Sets g.lastscene before showing the agreement; unlike most handlers, privacy and terms
        // do not check the tween.
        g.lastscene = "titlescreen";
        fox.playbuttonsfx();
        CNPopupAgreementManager.ShowAgreement(CNPopupAgreementManager.Anchor.textBox_priv_a);
    }

    private void terms() {
        g.lastscene = "titlescreen";
        fox.playbuttonsfx();
        CNPopupAgreementManager.ShowAgreement(CNPopupAgreementManager.Anchor.textBox_tou_a);
    }

    private void language() {
        if (tr.IsTweening()) return;
        fox.playbuttonsfx();
        languagemenu.SetActive(true);
    }

    private void achievements() {
        if (tr.IsTweening()) return;
        if (fox.find("popallbadges(Clone)")) return;
        fox.make("popallbadges");
    }

    private void rate()
    {
        if (tr.IsTweening()) return;
        fox.playbuttonsfx();
        fox.trace("Rate iOS URL : " + UniRate.Instance.RatingIOSURL);
        fox.trace("Rate Android URL : " + UniRate.Instance.RatingAndroidURL);

        // Lowercasing makes the installer-name match case-insensitive, and the result picks one of
        // the two store links.
        if (Application.installerName.ToLower().Contains("amazon")) {
            Application.OpenURL("amzn://apps/android?p=com.example.runnergame");
        } else {
            Application.OpenURL("market://details?id=com.example.runnergame");
        }
    }

    private void resetgame() {
        if (tr.IsTweening()) return;
        // Uses the same single-copy guard as credits and achievements.
        if (fox.find("popreset(Clone)")) return;
        fox.make("popreset");

        fox.playbuttonsfx();
    }

    /// <summary>
    /// Public so it can be called from outside, and also the handler for buttonclose.
    /// </summary>
    public void close() {
        if (tr.IsTweening()) return;
        fox.playbuttonsfx();
        tr.DOMoveY(y + 3, 0.3f).SetEase(Ease.InBack).OnComplete(deactivate);
        fox.fadecover(true);
    }

    private void deactivate() {
        y = ypos;
        go.SetActive(false);
    }
}
