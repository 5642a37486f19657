// Replacement for the iTween tweening library, not iTween itself: only ColorTo, on the target
// renderer's material colour, with its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Color from, to;
    float time, elapsed;
    GameObject completeTarget;
    string complete;

    public static void ColorTo(GameObject target, Color color, float time)
    {
        Hashtable args = new Hashtable();
        args.Add("color", color);
        args.Add("time", time);
        ColorTo(target, args);
    }

    /// <summary>Reads "color", "time", "oncompletetarget" (the target when absent) and "oncomplete".</summary>
    public static void ColorTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.renderer.material.color;
        tween.to = (Color)args["color"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.completeTarget = args["oncompletetarget"] as GameObject ?? target;
        tween.complete = args["oncomplete"] as string;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        gameObject.renderer.material.color = elapsed < time ? Color.Lerp(from, to, elapsed / time) : to;
        if (elapsed < time) return;
        Destroy(this);
        if (complete != null) completeTarget.SendMessage(complete, null, SendMessageOptions.DontRequireReceiver);
    }
}
