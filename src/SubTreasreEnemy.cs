using UnityEngine;
using System.Numerics;
public class SubTreasreEnemy : MonoBehaviour {
    public TreasureObject treasure;
    private Status status;
    void Awake()
    {
        status = GetComponent<Enemy>().status;
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (status.hp <= 0 && //HPがゼロ&&
            treasure.isBeforeGet)//表示変数がTrue
        {
            treasure.isBeforeGet = false;
            treasure.GetTreasureObject();
        }	
	}
}
