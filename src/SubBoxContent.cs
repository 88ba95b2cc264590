using UnityEngine;

public class SubBoxContent : MonoBehaviour {
    public GameObject subEffectObject;
    private Vector2 pos;
    private Vector2 subPos;
	// Use this for initialization
	void Start () {
        pos = transform.position;
        subPos = subEffectObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        //子画面の主箱の位置の差
        float differ = transform.position.y - pos.y;
        subEffectObject.transform.position = new Vector2(subPos.x,subPos.y + differ);
        
	}
}
