/*
 * Slides the footer panel 20 units below its starting position until a tab opens. OpenContent puts
 * the chosen content at the recorded spot and moves every other one 5000 units down.
 */
using UnityEngine;

public class FooterContents : MonoBehaviour
{
    /// <summary>
    /// Per-tab "new" flags; FooterButton reads its entry each frame to show or hide its badge.
    /// </summary>
    public static bool[] footerButtonNewBool = new bool[4];

    public GameObject[] contentList;

    Vector2 pos;
    Vector2 contentPos;

    void Awake()
    {
        pos = transform.position;
        contentPos = contentList[0].transform.position;
    }

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector2(pos.x, pos.y - 20);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenContent(int listNum)
    {
        SoundManager.Instance.PlaySE(0);

        transform.position = new Vector2(pos.x, pos.y);

        for (int i = 0; i < contentList.Length; i++)
        {
            // A listNum outside the list moves every content away.
            if (listNum == i)
            {
                contentList[i].transform.localPosition = contentPos;
                contentList[i].gameObject.GetComponentInChildren<ScrollContent>().SetParentHeight();

            }
            else
            {
                contentList[i].transform.localPosition = new Vector2(contentPos.x, contentPos.y - 5000);
            }
        }
    }

    public void CloseFooterContents()
    {
        transform.position = new Vector2(pos.x, pos.y - 20);
    }
}
