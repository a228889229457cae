// Replacement for the third-party iTween library: scaleTo, rotateTo and stop, eased over the simulated clock.
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only three easing curves exist here; the real iTween library offers many more, such as
    /// spring and bounce.
    /// </summary>
    public enum EasingType { linear, easeInBack, easeInOutBack }

    float duration;
    float delay;
    EasingType easing;
    bool scaling;
    Vector3 from;
    Vector3 to;
    float elapsed;
    bool begun;
    string onComplete;
    object onCompleteParams;
    GameObject onCompleteTarget;

    public static void scaleTo(GameObject target, float time, float delay, float x, float y, float z, EasingType easing)
    {
        scaleTo(target, time, delay, x, y, z, easing, null, null, null);
    }

    public static void scaleTo(GameObject target, float time, float delay, float x, float y, float z, EasingType easing, string onComplete, object onCompleteParams, GameObject onCompleteTarget)
    {
        Launch(target, time, delay, true, new Vector3(x, y, z), easing, onComplete, onCompleteParams, onCompleteTarget);
    }

    public static void rotateTo(GameObject target, float time, float delay, Vector3 rotation, EasingType easing)
    {
        rotateTo(target, time, delay, rotation, easing, null, null, null);
    }

    public static void rotateTo(GameObject target, float time, float delay, Vector3 rotation, EasingType easing, string onComplete, object onCompleteParams, GameObject onCompleteTarget)
    {
        Launch(target, time, delay, false, rotation, easing, onComplete, onCompleteParams, onCompleteTarget);
    }

    public static void stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static void Launch(GameObject target, float time, float delay, bool scaling, Vector3 to, EasingType easing, string onComplete, object onCompleteParams, GameObject onCompleteTarget)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.duration = time;
        tween.delay = delay;
        tween.scaling = scaling;
        tween.to = to;
        tween.easing = easing;
        tween.onComplete = onComplete;
        tween.onCompleteParams = onCompleteParams;
        tween.onCompleteTarget = onCompleteTarget;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = scaling ? transform.localScale : transform.rotation.eulerAngles;
            if (!scaling) to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
        }
        float t = duration <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / duration, 0, 1);
        Vector3 value = from + (to - from) * Ease(t);
        if (scaling) transform.localScale = value;
        else transform.rotation = Quaternion.Euler(value);
        if (t < 1) return;
        Destroy(this);
        if (!string.IsNullOrEmpty(onComplete)) (onCompleteTarget ? onCompleteTarget : gameObject).SendMessage(onComplete, onCompleteParams);
    }

    static float Turn(float degrees)
    {
        degrees %= 360;
        return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
    }

    float Ease(float t)
    {
        const float back = 1.70158f;
        switch (easing)
        {
            case EasingType.easeInBack:
                return t * t * ((back + 1) * t - back);
            case EasingType.easeInOutBack:
                float s = back * 1.525f;
                if (t < 0.5f) return 2 * t * t * ((s + 1) * 2 * t - s);
                float u = 2 * t - 2;
                return 0.5f * (u * u * ((s + 1) * u + s) + 2);
            default:
                return t;
        }
    }
}
