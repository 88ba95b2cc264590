/*
 * Pop-up that shows one DialogContent: DialogInit copies its texts and sprite, switches on the
 * first rareRate rarity icons, then activates itself and plays its animation; SelfClose plays a
 * sound and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsDialog : MonoBehaviour
{
    public Text discText;
    public Text titleText;
    public GameObject itemImage;

    public GameObject rareImageBG;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DialogInit(DialogContent d)
    {
        discText.text = d.discText;
        titleText.text = d.titleText;
        itemImage.GetComponent<Image>().sprite = d.image;

        //レアリティ表示
        int i = 0;
        foreach (Transform child in rareImageBG.transform)
        {
            if (i < d.rareRate)
            {
                child.gameObject.SetActive(true);
                i++;
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        gameObject.SetActive(true);
        // Starts the NewsDialog state on layer 0 at normalized time 0.3, not from the beginning.
        GetComponent<Animator>().Play("NewsDialog", 0, 0.3f);
    }

    public void SelfClose()
    {
        SoundManager.Instance.PlaySE(0);
        gameObject.SetActive(false);
    }
}
