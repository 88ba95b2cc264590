using UnityEngine;

public class CrearEffect : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void CallStageInit()
    {
        FindObjectOfType<GameMaster>().SetNextSubStage();
    }

    public void SelfClose()
    {
        gameObject.SetActive(false);
    }
}
