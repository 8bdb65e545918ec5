/*
 * Swings the object between +angle and -angle about the z axis along a sine curve whose amplitude
 * is multiplied by friction each frame. The start side sets the sine phase. punch restarts the
 * swing from one side at full amplitude.
 */
using UnityEngine;

public class pendulum : foxmovieclip
{
    public float angle = 90f;
    public float speed = 3f;
    public startposition startPos = startposition.Center;
    public bool autostart = true;
    public float friction = 0.99f;

    private float factor;
    private float offset;

    public override void started()
    {
        offset = 0.0f;
        factor = 1f;
        swing = autostart;
        if (startPos == startposition.Left) offset = Mathf.PI / 2;
        if (startPos == startposition.Right) offset = -Mathf.PI / 2;
        qStart = Quaternion.AngleAxis(angle, Vector3.forward);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
    }

    public override void loop()
    {
        if (!swing)
        {
            return;
        }

        startTime += Time.deltaTime;
        // The fraction (sin*factor+1)/2 lies in 0..1 while factor is at most 1. At time 0 a Left
        // offset of PI/2 gives 1, which is the -angle end, and Center gives 0.5, halfway.
        transform.rotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(startTime * speed + offset) * factor + 1) / 2);
        // With friction 0.99, after 100 frames the amplitude is about 0.37 of full.
        factor *= friction;
    }

    private float startTime = 0f;
    private Quaternion qStart, qEnd;
    private bool swing;

    public void startswing()
    {
        swing = true;
    }

    public void stopswing()
    {
        swing = false;
    }

    public void resettimer()
    {
        startTime = 0;
    }

    public void punch(float power = 1f, bool fromLeft = true)
    {
        // Resets phase, time and amplitude together, so the swing restarts from that side.
        if (fromLeft)
            offset = Mathf.PI / 2;
        else
            offset = -Mathf.PI / 2;
        startTime = 0;
        factor = 1f;
    }

    public enum startposition
    {
        Left,
        Center,
        Right
    }
}
