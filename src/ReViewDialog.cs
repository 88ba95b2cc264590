/*
 * Drives a dialog with two actions: open a fixed store page with Application.OpenURL, or hide the
 * dialog by deactivating its own GameObject.
 */
using UnityEngine;

public class ReViewDialog : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
	
    }

    public void PressReViewButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parallelhero");
    }

    public void SelfClose()
    {
        // Deactivating keeps the object, so it can be shown again with SetActive(true).
        this.gameObject.SetActive(false);
    }
}
