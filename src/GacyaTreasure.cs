using UnityEngine;

public class GacyaTreasure : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SelectItem()
    {
        FindObjectOfType<ItemMaster>().CallGacyaItem();
    }

    void SelfClose()
    {
        transform.parent.parent.gameObject.SetActive(false);
    }

}
