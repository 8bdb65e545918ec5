/*
 * Confirmation dialog that UIlanguage fills through language and then activates. ok applies that
 * language and calls uilanguage.play(), so the picker closes as well; close only slides this
 * dialog away. Both ignore presses while a tween runs, and deactivate restores the resting height
 * before hiding.
 */
using DG.Tweening;
using I2.Loc;
using TMPro;
using tracking;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIlanguageConfirm : foxmovieclip {

    public tk2dUIItem buttonok;
    public tk2dUIItem buttoncancel;
    public UIlanguage uilanguage;

    public string language { get; set; }

    private float ypos;

    private void Start() {
        buttonok.OnClick += ok;
        buttoncancel.OnClick += close;
    }

    private void OnEnable() {
        // Uses button group 3, above the picker's group 2, and returns the group in OnDisable.
        fox.disableallbuttons(3); //language
        fox.enablebuttonsinchildren(go);

        ypos = y;
        y = y + 5;
        tr.DOMoveY(ypos, 1).SetEase(Ease.OutElastic);
    }

    private void OnDisable() {
        fox.enableallbuttons(3); //language
    }

    private void ok() {
        if (tr.IsTweening())
            return;

        // The language is applied before play() so that OnPlay listeners see the new value.
        LocalizationManager.CurrentLanguage = language;
        uilanguage.play();
        fox.playbuttonsfx();
        tr.DOMoveY(y + 3, 0.25f).SetEase(Ease.InBack).OnComplete(deactivate);
    }

    private void close() {
        if (tr.IsTweening())
            return;

        fox.playbuttonsfx();
        tr.DOMoveY(y + 3, 0.25f).SetEase(Ease.InBack).OnComplete(deactivate);
    }

    private void deactivate() {
        y = ypos;
        go.SetActive(false);
    }
}
