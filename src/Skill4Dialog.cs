using UnityEngine;

public class Skill4Dialog : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SelfClose()
    {
        gameObject.SetActive(false);

    }

    public void KoukokuStart()
    {
        FindObjectOfType<GameMaster>().ShowRewardedAd();//広告を開始
        gameObject.SetActive(false);
    }
}
