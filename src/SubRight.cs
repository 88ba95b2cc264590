using UnityEngine;

public class SubRight : MonoBehaviour {
    public GameObject createPoint;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "MyUnit" || col.gameObject.tag == "SubUnit")
        {
            col.transform.position = createPoint.transform.position;
        }
    }
}
