// Stand-in for the tween plug-in: Hash and ShakePosition (along x) only.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Keys: "x" the largest offset along x, "time" how long in seconds.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        float amount = args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : 0f;
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 0f;

        // A shake already running keeps the position it started from.
        ShakeRunner runner = target.GetComponent<ShakeRunner>();
        if (runner == null || runner.finished)
        {
            runner = target.AddComponent<ShakeRunner>();
            runner.origin = target.transform.localPosition;
        }
        runner.amount = amount;
        runner.time = time;
        runner.elapsed = 0f;
    }

    internal class ShakeRunner : MonoBehaviour
    {
        public Vector3 origin;
        public float amount;
        public float time;
        public float elapsed;
        public bool finished;

        private void Update()
        {
            if (finished)
            {
                return;
            }
            elapsed += Time.deltaTime;
            if (elapsed >= time)
            {
                transform.localPosition = origin;
                finished = true;
                Destroy(this);
                return;
            }
            transform.localPosition = new Vector3(origin.x + UnityEngine.Random.Range(-amount, amount), origin.y, origin.z);
        }
    }
}
