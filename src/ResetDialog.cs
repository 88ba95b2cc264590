using UnityEngine;

public class ResetDialog : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ResetGame()
    {
        Application.LoadLevel("Reset");
        SoundManager.Instance.PlaySE(0);
    }

    public void SelfClose()
    {
        SoundManager.Instance.PlaySE(0);

        gameObject.SetActive(false);
    }
}
