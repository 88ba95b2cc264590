using UnityEngine;

public class AnimSelfClose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelfParentClose()
	{
		Destroy(transform.parent.gameObject);
	}

	public void SelfDestroy()
	{
		Destroy(gameObject);
	}

	public void SelfSetActiveFalse()
	{
		gameObject.SetActive(false);
	}
}
