using UnityEngine;

public class YusyaLimit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelfClose()
	{
		gameObject.SetActive(false);
	}
}
