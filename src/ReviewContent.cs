using UnityEngine;

public class ReviewContent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenReviewPage()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralbevia.sekaisen");
    }
}
