// Stand-in for iTween, the tweening library: a small working replacement with only the calls this game
// makes. A tween is a component on its object that moves, turns or fades it over scaled time with the
// ease named, and at its end calls oncomplete on its target. Keys match ignoring case.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutExpo, easeInOutBack }
    public enum LoopType { none, loop, pingPong }

    const string fadeName = "iTween Camera Fade";

    // "moveto", "moveby", "rotateby" or "fade"
    string kind;
    Hashtable args;
    Vector3 from, by;
    EaseType ease;
    LoopType loop;
    float time, delay, elapsed;
    bool begun, local, back;

    public static Hashtable Hash(params object[] keysAndValues)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "moveto", args);
    public static void MoveBy(GameObject target, Hashtable args) => Launch(target, "moveby", args);

    // x, y and z count whole turns
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "rotateby", args);

    // a black screen in front of the camera, made once, clear until faded
    public static void CameraFadeAdd()
    {
        if (!GameObject.Find(fadeName)) new GameObject(fadeName).AddComponent<Image>().color = new Color(0, 0, 0, 0);
    }

    public static void CameraFadeTo(float amount, float time) => Launch(GameObject.Find(fadeName), "fade", Hash("amount", amount, "time", time));

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = tween.Number("time", 1);
        tween.delay = tween.Number("delay", 0);
        tween.ease = tween.Choice<EaseType>("easetype");
        tween.loop = tween.Choice<LoopType>("looptype");
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    T Choice<T>(string key) where T : struct, Enum => args[key] is T value ? value : Enum.TryParse(args[key] as string, true, out value) ? value : default;

    // the start values are taken once the delay has passed
    void Begin()
    {
        begun = true;
        var v = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
        local = kind != "moveto" || args["islocal"] is true;
        from = kind == "fade" ? new Vector3(GetComponent<Image>().color.a, 0, 0)
            : kind == "rotateby" ? transform.localRotation.eulerAngles
            : local ? transform.localPosition : transform.position;
        if (kind == "moveto") by = new Vector3(args.ContainsKey("x") ? v.x - from.x : 0, args.ContainsKey("y") ? v.y - from.y : 0, args.ContainsKey("z") ? v.z - from.z : 0);
        else if (kind == "fade") by = new Vector3(Number("amount", 0) - from.x, 0, 0);
        else by = kind == "rotateby" ? v * 360 : v;
    }

    void Update()
    {
        if ((delay -= Time.deltaTime) > 0) return;
        if (!begun) Begin();
        elapsed += Time.deltaTime;
        float done = Mathf.Clamp(elapsed / time, 0, 1);
        Apply(Ease(back ? 1 - done : done));
        if (done < 1) return;
        if (loop == LoopType.pingPong)
        {
            back = !back;
            elapsed = 0;
            return;
        }
        Destroy(this);
        if (args["oncomplete"] is string method) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
    }

    void Apply(float eased)
    {
        var v = from + by * eased;
        if (kind == "fade") GetComponent<Image>().color = new Color(0, 0, 0, v.x);
        else if (kind == "rotateby") transform.localRotation = Quaternion.Euler(v);
        else if (local) transform.localPosition = v;
        else transform.position = v;
    }

    float Ease(float t)
    {
        const float overshoot = 1.70158f * 1.525f;
        switch (ease)
        {
            case EaseType.easeInOutExpo:
                return t <= 0 || t >= 1 ? t : t < 0.5f ? MathF.Pow(2, 20 * t - 10) / 2 : (2 - MathF.Pow(2, 10 - 20 * t)) / 2;
            case EaseType.easeInOutBack:
                float u = 2 * t < 1 ? 2 * t : 2 * t - 2;
                return 2 * t < 1 ? u * u * ((overshoot + 1) * u - overshoot) / 2 : (u * u * ((overshoot + 1) * u + overshoot) + 2) / 2;
            default:
                return t;
        }
    }
}
