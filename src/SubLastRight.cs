using UnityEngine;

public class SubLastRight : MonoBehaviour {
    public GameObject goToMainPoint;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "MyUnit")
        {
        }
        else if(col.gameObject.tag == "SubUnit")
        {
        }
    }
}
