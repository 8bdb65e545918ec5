/*
 * Spawns pencil obstacles in two patterns that share the spawn state in g. When g.linetotal is
 * above zero, pencils come in a line spaced 0.64 apart at g.pencily, each with a pencil1 8 units
 * above. Otherwise single pencils come with wider gaps, and after 20 things they stand at random
 * heights and rock. When a line ends or g.nextline runs out, the state switches to the other mode.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class pencil2 : enemy
{
    private bool udahit;

    private float pencillinespacing;

    public override void started()
    {
        pencillinespacing = 0.64f;
        StartCoroutine(begin());
    }

    private IEnumerator begin()
    {
        g.en.Add(this);
        g.thingcount++;
        y = g.pencily;

        if (g.linetotal > 0)
        {
            // Example: a pencil at x 10 makes its pencil1 at y + 8 and sets the next spawn to
            // 10.64.
            fox.make("pencil1", x, y + 8);

            g.nextperson = x + pencillinespacing;
            g.linetotal--;
            if (g.linetotal <= 0)
            {
                // The last pencil of a line leaves a gap of 7 to 10 units and resets the count of
                // single pencils before the next line.
                g.nextperson = x + 7f + fox.randomf(3f);                
                g.nextline = 5 + fox.random(5);
            }
        }
        else
        {
            g.nextperson = x + 2.5f + fox.randomf(4f);
            g.nextline--;

            if (g.thingcount > 20)
            {
                // Heights step by 0.25 from g.yland - 1.8.
                y = g.yland - 1.8f + fox.random(9) * 0.25f;
                int angle = 8 + fox.random(8);
                fox.setro(go, -angle);
                // Past 80 things the rock period falls from 0.7–1.2s to 0.4–0.9s.
                float dur = g.thingcount > 80 ? 0.4f + fox.randomf(0.5f) : 0.7f + fox.randomf(0.5f);
                tr.DOLocalRotate(new Vector3(0, 0, angle), dur).SetEase(Ease.InOutSine).SetLoops(-1,LoopType.Yoyo);
            }

            if (g.nextline <= 0)
            {
                // Starts a new line and picks its shared height, which each pencil in the line
                // copies into y.
                g.linetotal = 5 + fox.random(10);

                g.nextperson = x + 6f + fox.randomf(2f);
                g.pencily = g.yland - 1.5f + fox.random(10) * 0.2f;
            }            
        }        

        yield return null;
        while (true)
        {
            cekend();
            cekout();
            yield return null;
        }
    }    

    void cekend()
    {
        // Once the player's horizontal speed is zero, the pencil sinks 6 units after a random
        // delay and dies.
        if (!uda && g.p.xs == 0)
        {
            uda = true;
            tr.DOKill();
            tr.DOLocalMoveY(y - 6f, 0.4f).SetEase(Ease.InQuad).SetDelay(fox.randomf(0.5f)).OnComplete(die);            
        }
    }
    void cekout()
    {
        if (g.bgnow <= 10 || wx < g.camxmin - 4f)
        {
            die();
        }
    }

    public override void hit()
    {
        // udahit lets each pencil pay out only once.
        if (!udahit)
        {
            udahit = true;
            int bonus = 4;
            commonclass.makecoins(g.p.gameObject, bonus * g.multiplier, 0.3f);
            // g.pflip alternates the coin popup between 0.35 and 1.15 above the player so popups
            // from consecutive hits do not overlap.
            float yy = g.pflip ? g.p.y + 0.35f : g.p.y + 1.15f;
            g.pflip = !g.pflip;
            commonclass.popcoins(bonus * g.multiplier, g.p.x, yy);

            tr.DOLocalMoveY(y-0.35f, 0.12f).SetLoops(2,LoopType.Yoyo).SetEase(Ease.InOutQuad);
        }
    }
}
