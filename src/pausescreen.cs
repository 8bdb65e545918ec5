/*
 * Runs the pause overlay. started pauses the game, disables buttons elsewhere, enables this
 * object's own buttons and refreshes the sound button, while OnEnable and OnDisable attach and
 * detach the four click handlers. Resuming plays the background tween backwards, removes the title
 * and buttons at staggered delays and waits 60 frames before unpausing and restoring buttons. If
 * the application is paused during that wait, a new pause screen is made just before this one is
 * destroyed.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class pausescreen : foxmovieclip
{
    public tk2dUIItem buttonsound;
    public tk2dUIItem buttonresume;
    public tk2dUIItem buttonquit;
    public tk2dUIItem buttonhelp;
    public DOTweenAnimation bg;

    /// <summary>
    /// Set for the whole resume sequence so OnApplicationPause knows a resume is under way.
    /// </summary>
    private bool resuming;
    private bool recreate;

    public override void started()
    {
        resuming = recreate = false;
        fox.pausegame(true);
        fox.disableallbuttons(1);
        fox.enablebuttonsinchildren(go);
        fox.showsoundbutton();
    }

    void OnEnable()
    {
        buttonsound.OnClick += sound;
        buttonresume.OnClick += resume;
        buttonquit.OnClick += quit;
        buttonhelp.OnClick += help;
    }
    void OnDisable()
    {
        buttonsound.OnClick -= sound;
        buttonresume.OnClick -= resume;
        buttonquit.OnClick -= quit;
        buttonhelp.OnClick -= help;
    }

    public void sound()
    {
        // Flips the mute state, then plays the click sound and redraws the sound button so it
        // shows the new state.
        if (g.mute)
        {
            fox.mute(false);
        }
        else
        {
            fox.mute(true);
        }
        fox.playbuttonsfx();
        fox.showsoundbutton();
    }
    public void resume()
    {
        fox.playbuttonsfx();
        StartCoroutine(resumecoroutine());
    }
    public void quit()
    {
        fox.playsound("zpopup1");
        fox.make("popquit");
    }
    public void help()
    {
        fox.playsound("zpopup1");
        fox.make("instructions");
    }

    IEnumerator resumecoroutine ()
    {
        resuming = true;

        // Buttons are disabled first so nothing can be pressed again while the overlay animates
        // out.
        bg.DOPlayBackwards();
        fox.disablebuttonsinchildren(go);

        commonclass.removeobject("titlepause");
        // Delays step by 0.15s, so the last button leaves 0.6s after the title.
        commonclass.removeobject("buttonresume",0.15f);
        commonclass.removeobject("buttonsound",0.3f);
        commonclass.removeobject("buttonquit",0.45f);
        commonclass.removeobject("buttonhelp",0.6f);
        int wait = 60;
        for (int i = 0; i < wait; i++)
        {
            yield return null;
        }

        // Sets g.nopress to 5 as the game unpauses.
        g.nopress = 5;
        fox.pausegame(false);
        fox.enableallbuttons(1);
        if (recreate)
        {
            fox.make("pausescreen", 0, 0, g.stats);
        }
        Destroy(go);
    }

    /// <summary>
    /// Only marks the flag during a resume; resumecoroutine reads it after its wait.
    /// </summary>
    protected void OnApplicationPause(bool pause)
    {
        if (resuming)
        {         
            recreate = true;
        }
    }
}
