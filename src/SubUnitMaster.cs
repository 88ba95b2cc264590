/*
 * Owns the sub unit list: loads the SubUnit prefab into the shared GameMaster.subUnitPool,
 * collects every SubUnitContent child of subUnitParent and initializes each one. It exposes
 * itself, the list's ScrollContent and a per-frame counter through statics. Awake must run before
 * any SubUnitContent.Create, which draws from that pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class SubUnitMaster : MonoBehaviour {
    private static GameObject subUnit;
    public GameObject subUnitParent;
    private List<SubUnitContent> subUnitContentList;
    private float timer;
    public static float staticTimer;
    public static int count;
    public static SubUnitMaster instance;
    public static ScrollContent parentScroll;
    public static bool isLimited;
    void Awake()
    {
        subUnit = Resources.Load<GameObject>("SubUnit/SubUnit");
        GameMaster.subUnitPool = Pool.GetObjectPool(subUnit);
        parentScroll = subUnitParent.GetComponent<ScrollContent>();
        instance = this;
    }
    // Use this for initialization
    void Start () {
        GetChild();
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        staticTimer = timer;
        // Frame counter read by SubUnitContent.Update to refresh every other frame.
        count++;
	}
    /// <summary>
    /// Runs CreateCheck on every row with this object's timer, pausing a frame after each five
    /// rows, then yields to a new SubInit to start over.
    /// </summary>
    IEnumerator SubInit()
    {
        for (int i = 0; i < subUnitContentList.Count; i++)
        {
            subUnitContentList[i].CreateCheck(timer);
            if (i % 5 == 4)
                yield return null;
        }
        yield return SubInit();
    }
    void GetChild()
    {
        if (subUnitContentList != null)
        {
            subUnitContentList.Clear();
        }
        subUnitContentList = new List<SubUnitContent>();
        foreach (Transform tf in subUnitParent.transform)
        {
            subUnitContentList.Add(tf.gameObject.GetComponent<SubUnitContent>());
            tf.gameObject.GetComponent<SubUnitContent>().CallInitOfParent();
        }
    }
    public static void OpenSubUnit(int num)
    {
        // Indexes beyond the list are ignored.
        if (num < instance.subUnitContentList.Count)
        {
            instance.subUnitContentList[num].gameObject.SetActive(true);
        }
    }
}
