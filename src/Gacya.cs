using UnityEngine;

public class Gacya : MonoBehaviour {

    public GameObject gacyaAnimObject;

    // Use this for initialization
    void Start () {
	    
	}

    // Update is called once per frame
    void Update () {
	    
	}

    public void StartGacyaAnim()
    {
        gacyaAnimObject.SetActive(true);
    }
}
