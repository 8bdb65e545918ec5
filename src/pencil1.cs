/*
 * Background pencil that, once the player's horizontal speed is zero, rises 6 units after a random
 * delay and dies, and otherwise dies once it is left of the camera or g.bgnow is 10 or less.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class pencil1 : foxmovieclip
{	
    private bool uda;

    public override void started ()
    {

        StartCoroutine(begin());
    }

    private IEnumerator begin ()
    {
        while (true)
        {
            cekend();
            cekout();
            yield return null;
        }
    }
    void cekend()
    {
        // uda makes the rise-out tween start once; DOKill first stops any running tween.
        if (!uda && g.p.xs == 0)
        {
            uda = true;
            tr.DOKill();
            tr.DOLocalMoveY(y+6f, 0.5f).SetEase(Ease.InQuad).SetDelay(fox.randomf(0.5f)).OnComplete(die);
        }
    }
    void cekout()
    {
        if (g.bgnow <= 10 || wx < g.camxmin - 2f)
        {
            die();
        }
    }
}
