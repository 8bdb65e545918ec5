/*
 * Generic popup that rises 5 units and then eases 5 back down into place, holds button group 4
 * while enabled, and on close moves up 3 units and dies, restoring the fade cover except for
 * credits opened over a settings panel.
 */
using DG.Tweening;
using UnityEngine;

public class UIpopup : foxmovieclip {
    public tk2dUIItem buttonclose;

    public override void started() {
        y = y + 5;
        tr.DOMoveY(-5, 1).SetEase(Ease.OutElastic).SetRelative();
    }

    private void OnEnable() {
        fox.disableallbuttons(4); //popup
        if (buttonclose != null) fox.enablebutton(buttonclose);

        // Subscribed here and removed in OnDisable, so re-enabling the popup leaves a single
        // handler.
        if (buttonclose != null)
            buttonclose.OnClick += close;
    }

    private void OnDisable() {
        if (buttonclose != null)
            buttonclose.OnClick -= close;
        fox.enableallbuttons(4); //popup
    }

    private void close() {
        fox.playbuttonsfx();
        tr.DOMoveY(3, 0.3f).SetEase(Ease.InBack).SetRelative().OnComplete(die);

        // Credits opened from any of the three settings panels return here, leaving the cover as
        // the settings panel set it.
        if (name.Contains("popcredits")) {
            //is it frome the settings
            if (GameObject.Find("popsettings") != null || GameObject.Find("popsettingsAndroid") != null || GameObject.Find("popsettingsWebGL") != null) return;
        }

        //fadecover back
        fox.fadecover(true);
    }
}
