// Stand-in for the iTween plug-in: ScaleTo tweens the object's localScale to x, y and z over "time"
// seconds, linearly, then sends "oncomplete" to the object. A new ScaleTo replaces a running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 _from;

    private Vector3 _to;

    private float _time;

    private float _elapsed;

    private string _onComplete;

    private bool _done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // An odd trailing argument is dropped here; iTween itself logs an error and returns null
        // for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            running._done = true;
            Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        Vector3 scale = target.transform.localScale;
        tween._from = scale;
        tween._to = new Vector3(Read(args, "x", scale.x), Read(args, "y", scale.y), Read(args, "z", scale.z));
        tween._time = Read(args, "time", 1f);
        tween._onComplete = args["oncomplete"] as string;
    }

    private static float Read(Hashtable args, string key, float defaultValue)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : defaultValue;
    }

    private void Update()
    {
        if (_done)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        // Any easetype argument is ignored; iTween's default easing is easeOutExpo.
        float t = _time <= 0f ? 1f : Mathf.Clamp(_elapsed / _time, 0f, 1f);
        transform.localScale = Vector3.Lerp(_from, _to, t);
        if (t >= 1f)
        {
            _done = true;
            Destroy(this);
            if (_onComplete != null)
            {
                SendMessage(_onComplete);
            }
        }
    }
}
