// Stand-in for iTween, the Hashtable-driven tweening library for Unity, written for this project:
// each tween is an iTween component on the tweened GameObject that moves (along a straight line or
// a curved path), scales, rotates, fades or value-tweens over simulated time in its Update, sends
// its callbacks by SendMessage and removes itself when done. Also holds the project's own addition,
// iTween.GetDrawPath, which samples the curved path through a list of nodes for drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    /// <summary>Points GetDrawPath samples between two neighbouring nodes.</summary>
    const int DrawPathPointsPerSegment = 20;

    const float DefaultTime = 1f;
    const EaseType DefaultEaseType = EaseType.easeOutExpo;

    enum Kind
    {
        Move,
        Scale,
        Rotate,
        Fade,
        Value
    }

    enum Method
    {
        To,
        From,
        Add,
        By
    }

    Kind kind;
    Method method;
    Dictionary<string, object> args;
    float duration;
    EaseType easeType;
    LoopType loopType;
    bool isLocal;
    bool targetsReady;
    bool started;
    bool finished;
    bool reverse;
    float elapsed;

    Vector3 fromVector;
    Vector3 toVector;
    Vector3[] pathControl;
    float fromFloat;
    float toFloat;
    object fromValue;
    object toValue;
    object currentValue;

    public static Hashtable Hash(params object[] args)
    {
        if (args == null)
            return new Hashtable();
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, Method.To);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, Method.From);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.To);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.From);
    }

    public static void ScaleAdd(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.Add);
    }

    public static void ScaleBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, Method.By);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.To);
    }

    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.From);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.Add);
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, Method.By);
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Fade, Method.To);
    }

    public static void FadeFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Fade, Method.From);
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        // iTween logs an error and starts nothing when "onupdate", "from" or "to" is missing. This
        // stub adds the component anyway, and missing values are tweened as floats: a missing
        // "from" counts as 0 and a missing "to" as equal to "from".
        Launch(target, args, Kind.Value, Method.To);
    }

    /// <summary>
    /// The curved (Catmull-Rom) path through the nodes, sampled at a fixed number of points per
    /// segment: the first point is the first node and the last point the last node.
    /// </summary>
    public static List<Vector3> GetDrawPath(Vector3[] path)
    {
        List<Vector3> points = new List<Vector3>();
        if (path == null || path.Length == 0)
            return points;
        if (path.Length == 1)
        {
            points.Add(path[0]);
            return points;
        }
        Vector3[] control = AddControlPoints(path);
        int count = (path.Length - 1) * DrawPathPointsPerSegment;
        for (int i = 0; i <= count; i++)
            points.Add(Interpolate(control, (float)i / count));
        return points;
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, Method method)
    {
        if (target == null)
        {
            Debug.LogError("iTween Error: the target GameObject is null or destroyed.");
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(kind, method, args);
    }

    void Setup(Kind tweenKind, Method tweenMethod, Hashtable source)
    {
        kind = tweenKind;
        method = tweenMethod;
        args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        if (source != null)
        {
            foreach (DictionaryEntry entry in source)
            {
                if (entry.Key != null)
                    args[entry.Key.ToString()] = entry.Value;
            }
        }
        duration = GetFloat("time", DefaultTime);
        elapsed = -Math.Max(0f, GetFloat("delay", 0f));
        easeType = ParseEaseType(Get("easetype"));
        loopType = ParseLoopType(Get("looptype"));
        isLocal = GetBool("islocal", false);
        if (method == Method.From)
        {
            // The object jumps to the given value now and tweens back to where it was.
            PrepareTargets();
            Apply(0f);
        }
    }

    void Update()
    {
        if (finished)
            return;
        if (args == null)
        {
            // A copy made by Instantiate carries no tween of its own.
            finished = true;
            Destroy(this);
            return;
        }
        // Always scaled game time, so a tween here stands still while Time.timeScale is 0. iTween
        // switches to real time when "ignoretimescale" is true, but this stub never reads that
        // argument.
        elapsed += Time.deltaTime;
        if (elapsed < 0f)
            return;
        if (!started)
        {
            started = true;
            Begin();
            if (finished)
                return;
        }
        float percentage = duration > 0f ? elapsed / duration : 1f;
        if (percentage < 1f)
        {
            Apply(reverse ? 1f - percentage : percentage);
            SendUpdate();
            return;
        }
        Apply(reverse ? 0f : 1f);
        SendUpdate();
        switch (loopType)
        {
            case LoopType.loop:
                elapsed = duration > 0f ? elapsed - duration : 0f;
                break;
            case LoopType.pingPong:
                reverse = !reverse;
                elapsed = duration > 0f ? elapsed - duration : 0f;
                break;
            default:
                finished = true;
                Destroy(this);
                break;
        }
        Callback("oncomplete");
    }

    void Begin()
    {
        if (!targetsReady)
            PrepareTargets();
        if (args.ContainsKey("speed"))
        {
            float speed = GetFloat("speed", 0f);
            duration = speed > 0f ? Distance() / speed : 0f;
        }
        if (kind != Kind.Value)
        {
            // A newer tween of the same kind takes the object over from an older running one.
            foreach (iTween other in GetComponents<iTween>())
            {
                if (other != this && other.kind == kind && other.started && !other.finished)
                {
                    other.finished = true;
                    Destroy(other);
                }
            }
        }
        Callback("onstart");
    }

    void PrepareTargets()
    {
        targetsReady = true;
        switch (kind)
        {
            case Kind.Move:
                PrepareMove();
                break;
            case Kind.Scale:
                PrepareScale();
                break;
            case Kind.Rotate:
                PrepareRotate();
                break;
            case Kind.Fade:
                fromFloat = ReadAlpha();
                toFloat = args.ContainsKey("alpha") ? GetFloat("alpha", fromFloat) : GetFloat("amount", fromFloat);
                if (method == Method.From)
                    Swap(ref fromFloat, ref toFloat);
                break;
            case Kind.Value:
                fromValue = Get("from");
                toValue = Get("to");
                currentValue = fromValue;
                break;
        }
    }

    void PrepareMove()
    {
        Vector3 current = isLocal ? transform.localPosition : transform.position;
        Vector3[] path = ReadPath();
        if (path != null && path.Length > 0)
        {
            List<Vector3> points = new List<Vector3>(path);
            if (points[0] != current && GetBool("movetopath", true))
                points.Insert(0, current);
            if (points.Count == 1)
                points.Add(points[0]);
            pathControl = AddControlPoints(points.ToArray());
            fromVector = points[0];
            toVector = points[points.Count - 1];
            return;
        }
        fromVector = current;
        toVector = ReadVector("position", current, true);
        if (method == Method.From)
            Swap(ref fromVector, ref toVector);
    }

    void PrepareScale()
    {
        Vector3 current = transform.localScale;
        fromVector = current;
        switch (method)
        {
            case Method.Add:
                toVector = current + ReadVector("amount", Vector3.zero, false);
                break;
            case Method.By:
                Vector3 factor = ReadVector("amount", Vector3.one, false);
                toVector = new Vector3(current.x * factor.x, current.y * factor.y, current.z * factor.z);
                break;
            default:
                toVector = ReadVector("scale", current, false);
                break;
        }
        if (method == Method.From)
            Swap(ref fromVector, ref toVector);
    }

    void PrepareRotate()
    {
        Vector3 current = isLocal ? transform.localEulerAngles : transform.eulerAngles;
        fromVector = current;
        switch (method)
        {
            case Method.Add:
                toVector = current + ReadVector("amount", Vector3.zero, false);
                break;
            case Method.By:
                toVector = current + ReadVector("amount", Vector3.zero, false) * 360f;
                break;
            default:
                Vector3 target = ReadVector("rotation", current, false);
                // Turns the short way round to the given angles.
                toVector = new Vector3(
                    current.x + DeltaAngle(current.x, target.x),
                    current.y + DeltaAngle(current.y, target.y),
                    current.z + DeltaAngle(current.z, target.z));
                break;
        }
        if (method == Method.From)
            Swap(ref fromVector, ref toVector);
    }

    /// <summary>Applies the tween at a point of its course, 0 at the start and 1 at the end.</summary>
    void Apply(float percentage)
    {
        float eased = Ease(easeType, percentage);
        switch (kind)
        {
            case Kind.Move:
                // iTween turns the object as it moves when given "orienttopath", "looktarget" or
                // "axis". This stub never reads those arguments, so a move here changes only the
                // position.
                Vector3 position = pathControl != null ? Interpolate(pathControl, eased) : LerpUnclamped(fromVector, toVector, eased);
                if (isLocal)
                    transform.localPosition = position;
                else
                    transform.position = position;
                break;
            case Kind.Scale:
                transform.localScale = LerpUnclamped(fromVector, toVector, eased);
                break;
            case Kind.Rotate:
                Vector3 angles = LerpUnclamped(fromVector, toVector, eased);
                if (isLocal)
                    transform.localEulerAngles = angles;
                else
                    transform.eulerAngles = angles;
                break;
            case Kind.Fade:
                WriteAlpha(fromFloat + (toFloat - fromFloat) * eased);
                break;
            case Kind.Value:
                currentValue = LerpValue(fromValue, toValue, eased);
                break;
        }
    }

    void SendUpdate()
    {
        if (!args.ContainsKey("onupdate"))
            return;
        if (kind == Kind.Value)
            args["onupdateparams"] = currentValue;
        Callback("onupdate");
    }

    /// <summary>Sends the named callback ("oncomplete", ...) to its target, by default this object.</summary>
    void Callback(string name)
    {
        string methodName = Get(name) as string;
        if (string.IsNullOrEmpty(methodName))
            return;
        GameObject target = gameObject;
        if (args.TryGetValue(name + "target", out object targetValue) && targetValue != null)
        {
            target = targetValue as GameObject;
            if (target == null)
                return;
        }
        target.SendMessage(methodName, Get(name + "params"), SendMessageOptions.DontRequireReceiver);
    }

    float Distance()
    {
        switch (kind)
        {
            case Kind.Move:
                if (pathControl != null)
                {
                    float length = 0f;
                    int samples = (pathControl.Length - 3) * DrawPathPointsPerSegment;
                    Vector3 previous = Interpolate(pathControl, 0f);
                    for (int i = 1; i <= samples; i++)
                    {
                        Vector3 next = Interpolate(pathControl, (float)i / samples);
                        length += Vector3.Distance(previous, next);
                        previous = next;
                    }
                    return length;
                }
                return Vector3.Distance(fromVector, toVector);
            case Kind.Scale:
            case Kind.Rotate:
                return Vector3.Distance(fromVector, toVector);
            case Kind.Fade:
                return Math.Abs(toFloat - fromFloat);
            default:
                float from = ToFloat(fromValue, 0f);
                float to = ToFloat(toValue, 0f);
                return Math.Abs(to - from);
        }
    }

    // Reading arguments.

    object Get(string key)
    {
        return args.TryGetValue(key, out object value) ? value : null;
    }

    float GetFloat(string key, float fallback)
    {
        return ToFloat(Get(key), fallback);
    }

    bool GetBool(string key, bool fallback)
    {
        object value = Get(key);
        if (value is bool flag)
            return flag;
        if (value is string text && bool.TryParse(text, out bool parsed))
            return parsed;
        return fallback;
    }

    static float ToFloat(object value, float fallback)
    {
        if (value == null || value is string || value is bool)
            return fallback;
        try
        {
            return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (InvalidCastException)
        {
            return fallback;
        }
    }

    /// <summary>
    /// A Vector3 (or a Transform's matching value) under key, with single axes overridden by the
    /// "x", "y" and "z" arguments.
    /// </summary>
    Vector3 ReadVector(string key, Vector3 fallback, bool position)
    {
        object value = Get(key);
        Vector3 result = fallback;
        if (value is Vector3 vector)
        {
            result = vector;
        }
        else if (value is Vector2 flat)
        {
            result = new Vector3(flat.x, flat.y, fallback.z);
        }
        else if (value is Transform other && other != null)
        {
            if (position)
                result = isLocal ? other.localPosition : other.position;
            else if (kind == Kind.Rotate)
                result = isLocal ? other.localEulerAngles : other.eulerAngles;
            else
                result = other.localScale;
        }
        if (value == null)
        {
            result = new Vector3(GetFloat("x", result.x), GetFloat("y", result.y), GetFloat("z", result.z));
        }
        return result;
    }

    Vector3[] ReadPath()
    {
        object value = Get("path");
        if (value is Vector3[] points)
            return points;
        if (value is IList<Vector3> list)
        {
            Vector3[] copy = new Vector3[list.Count];
            list.CopyTo(copy, 0);
            return copy;
        }
        if (value is Transform[] transforms)
        {
            Vector3[] result = new Vector3[transforms.Length];
            for (int i = 0; i < transforms.Length; i++)
                result[i] = isLocal ? transforms[i].localPosition : transforms[i].position;
            return result;
        }
        if (args.ContainsKey("path"))
            Debug.LogWarning("iTween: MoveTo was given no usable path on " + gameObject.name);
        return null;
    }

    static EaseType ParseEaseType(object value)
    {
        if (value is EaseType ease)
            return ease;
        if (value is string text && Enum.TryParse(text, true, out EaseType parsed))
            return parsed;
        return DefaultEaseType;
    }

    static LoopType ParseLoopType(object value)
    {
        if (value is LoopType loop)
            return loop;
        if (value is string text && Enum.TryParse(text, true, out LoopType parsed))
            return parsed;
        return LoopType.none;
    }

    // Fading: UI graphics and sprites by their color, other renderers by their material's color,
    // on the object and (unless "includechildren" is false) its children.

    float ReadAlpha()
    {
        foreach (Component component in FadeTargets())
        {
            if (component is Graphic graphic)
                return graphic.color.a;
            if (component is SpriteRenderer sprite)
                return sprite.color.a;
            if (component is Renderer renderer && renderer.material != null)
                return renderer.material.color.a;
        }
        return 1f;
    }

    void WriteAlpha(float alpha)
    {
        foreach (Component component in FadeTargets())
        {
            if (component is Graphic graphic)
            {
                Color color = graphic.color;
                graphic.color = new Color(color.r, color.g, color.b, alpha);
            }
            else if (component is SpriteRenderer sprite)
            {
                Color color = sprite.color;
                sprite.color = new Color(color.r, color.g, color.b, alpha);
            }
            else if (component is Renderer renderer && renderer.material != null)
            {
                Color color = renderer.material.color;
                renderer.material.color = new Color(color.r, color.g, color.b, alpha);
            }
        }
    }

    List<Component> FadeTargets()
    {
        List<Component> found = new List<Component>();
        if (GetBool("includechildren", true))
        {
            found.AddRange(GetComponentsInChildren<Graphic>(true));
            found.AddRange(GetComponentsInChildren<Renderer>(true));
        }
        else
        {
            found.AddRange(GetComponents<Graphic>());
            found.AddRange(GetComponents<Renderer>());
        }
        return found;
    }

    // Math.

    static void Swap<T>(ref T a, ref T b)
    {
        T keep = a;
        a = b;
        b = keep;
    }

    static Vector3 LerpUnclamped(Vector3 from, Vector3 to, float t)
    {
        return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
    }

    static object LerpValue(object from, object to, float t)
    {
        if (from is Vector3 fromVector3 && to is Vector3 toVector3)
            return LerpUnclamped(fromVector3, toVector3, t);
        if (from is Vector2 fromVector2 && to is Vector2 toVector2)
            return new Vector2(fromVector2.x + (toVector2.x - fromVector2.x) * t, fromVector2.y + (toVector2.y - fromVector2.y) * t);
        if (from is Color fromColor && to is Color toColor)
        {
            return new Color(
                fromColor.r + (toColor.r - fromColor.r) * t,
                fromColor.g + (toColor.g - fromColor.g) * t,
                fromColor.b + (toColor.b - fromColor.b) * t,
                fromColor.a + (toColor.a - fromColor.a) * t);
        }
        // iTween's ValueTo also eases a Rect field by field. Here a Rect fails the conversion in
        // ToFloat, so it tweens as the float 0.
        float a = ToFloat(from, 0f);
        float b = ToFloat(to, a);
        return a + (b - a) * t;
    }

    /// <summary>The signed shortest turn from one angle to another, in (-180, 180].</summary>
    static float DeltaAngle(float from, float to)
    {
        float delta = (to - from) % 360f;
        if (delta > 180f)
            delta -= 360f;
        else if (delta <= -180f)
            delta += 360f;
        return delta;
    }

    /// <summary>
    /// The nodes with one extra guide point at each end, as the Catmull-Rom curve needs. A path that
    /// ends where it starts is treated as closed, so the curve runs smoothly through that point.
    /// </summary>
    static Vector3[] AddControlPoints(Vector3[] path)
    {
        int n = path.Length;
        Vector3[] control = new Vector3[n + 2];
        Array.Copy(path, 0, control, 1, n);
        if (n > 2 && path[0] == path[n - 1])
        {
            control[0] = path[n - 2];
            control[n + 1] = path[1];
        }
        else
        {
            control[0] = path[0] + (path[0] - path[1]);
            control[n + 1] = path[n - 1] + (path[n - 1] - path[n - 2]);
        }
        return control;
    }

    /// <summary>
    /// The point at t (0 to 1, each segment an equal share) on the Catmull-Rom curve through
    /// control[1] .. control[Length - 2].
    /// </summary>
    static Vector3 Interpolate(Vector3[] control, float t)
    {
        int sections = control.Length - 3;
        int index = (int)Math.Floor(t * sections);
        if (index > sections - 1)
            index = sections - 1;
        if (index < 0)
            index = 0;
        float u = t * sections - index;
        Vector3 a = control[index];
        Vector3 b = control[index + 1];
        Vector3 c = control[index + 2];
        Vector3 d = control[index + 3];
        float u2 = u * u;
        float u3 = u2 * u;
        return new Vector3(
            CatmullRom(a.x, b.x, c.x, d.x, u, u2, u3),
            CatmullRom(a.y, b.y, c.y, d.y, u, u2, u3),
            CatmullRom(a.z, b.z, c.z, d.z, u, u2, u3));
    }

    static float CatmullRom(float a, float b, float c, float d, float u, float u2, float u3)
    {
        return 0.5f * ((-a + 3f * b - 3f * c + d) * u3 + (2f * a - 5f * b + 4f * c - d) * u2 + (c - a) * u + 2f * b);
    }

    /// <summary>
    /// The eased share of the way travelled at t (0 to 1): linear as is; nothing is drawn here, so
    /// every other ease runs along one smooth curve that starts and ends at rest.
    /// </summary>
    static float Ease(EaseType type, float t)
    {
        if (type == EaseType.linear)
            return t;
        // Every ease type but linear gets this one cubic ease-in-out, unlike iTween, which follows
        // its own curve for each type (its easeOutExpo default, spring, bounce, back, elastic and
        // punch), with back and elastic overshooting the end.
        return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2.0 - 2.0 * t, 3) / 2f;
    }
}
