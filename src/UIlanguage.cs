/*
 * Drop-in language picker whose buttons are compared by name against
 * LocalizationManager.CurrentLanguage, with the current one coloured selected and the rest normal.
 * Clicking a different language sets it at once, or, when uilanguageConfirm is assigned, passes
 * the name to that dialog and opens it. play() makes a tracking call, then lifts the panel and,
 * once the tween completes, hides it and invokes OnPlay.
 */
using DG.Tweening;
using I2.Loc;
using TMPro;
using tracking;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIlanguage : foxmovieclip {

    public string OmnitureKey = "default";

    public tk2dUIItem[] buttonlanguages;
    public tk2dUIItem buttonplay;
    public UIlanguageConfirm uilanguageConfirm;

    public Color normal;
    public Color selected;

    public UnityEvent OnPlay;

    private float ypos;

    private void Start() {
        foreach (tk2dUIItem button in buttonlanguages)
            button.OnClick += () => {
                // Clicking the language already in use does nothing.
                if (button.name!=LocalizationManager.CurrentLanguage) {
                    if (uilanguageConfirm == null) {
                        LocalizationManager.CurrentLanguage = button.name;
                    } else {
                        uilanguageConfirm.language = button.name;
                        uilanguageConfirm.gameObject.SetActive(true);
                    }
                    // On the confirm path the language has not changed yet, so this refresh still
                    // highlights the old one.
                    RefreshButtons();
                }
            };

        if (buttonplay != null)
            buttonplay.OnClick += play;
    }

    private void OnEnable() {
        RefreshButtons();
        fox.disableallbuttons(2); //language
        fox.enablebuttonsinchildren(go);

        // ypos keeps the resting height; the panel starts 5 units above it and drops back with an
        // elastic ease.
        ypos = y;
        y = y + 5;
        tr.DOMoveY(ypos, 1).SetEase(Ease.OutElastic);
    }

    private void RefreshButtons() {
        foreach (tk2dUIItem button in buttonlanguages)
            button.GetComponentInChildren<TextMeshPro>().color = button.name == LocalizationManager.CurrentLanguage ? selected : normal;
    }

    private void OnDisable() {
        fox.enableallbuttons(2); //language
    }

    public void play() {
        ADBMobileController.TrackLanguage(OmnitureKey);

        // The tracking call runs before this guard, so a press during a tween is still tracked but
        // otherwise ignored.
        if (tr.IsTweening())
            return;

        fox.playbuttonsfx();
        tr.DOMoveY(y + 3, 0.3f).SetEase(Ease.InBack).OnComplete(deactivate);
    }

    private void deactivate() {
        y = ypos;
        go.SetActive(false);

        OnPlay.Invoke();
    }
}
