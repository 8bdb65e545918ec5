/*
 * Drifts a planet 0.003 per unpaused frame to the left. The first pass picks a random picture,
 * waits a frame to measure its width, and spawns the next planet past the right edge once this one
 * is 6 units left of the right edge. uda keeps a re-enabled planet from spawning again, and the
 * planet dies once fully off the left edge.
 */
using System.Collections;
using UnityEngine;

public class planet : foxmovieclip
{
    private float xs;
    private bool uda;

    void OnEnable()
    {
        StartCoroutine(cekout());
    }

    IEnumerator cekout()
    {
        if (!uda)
        {
            xs = -0.003f;
            fox.setpic(go, fox.getrandom(g.planettype, "planettype"));
            // The width is read one frame after the picture is set.
            yield return null;
            wid = fox.getwid(tr);

            while (true)
            {
                move();

                if (wx + 6 < g.hscreenwid)
                {
                    fox.make("planet", g.screenwid + fox.randomf(3), 2f, tr.parent);
                    uda = true;
                    break;
                }
                yield return null;
            }
        }

        while (true)
        {
            move();
            if (wx + wid + 1 < -g.hscreenwid)
            {
                die();
            }
            yield return null;
        }
    }

    void move()
    {
        if (g.paused == 1)
        {
            return;
        }
        x += xs;
    }
}
