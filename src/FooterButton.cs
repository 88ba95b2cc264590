using UnityEngine;

public class FooterButton : MonoBehaviour {

    public int indexNum;
    public GameObject newImage;

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    if(FooterContents.footerButtonNewBool[indexNum])
        {
            newImage.SetActive(true);
        }
        else
        {
            newImage.SetActive(false);
        }
	}
}
