/*
 * Drives one row of the item list from the saved entry at indexNum in SaveData.itemSaveDataList.
 * ItemInit hides the row when that entry cannot be read. Otherwise it fills in the level, the
 * localized name, the sprite and the rarity icons, then calls the sibling ItemInterface
 * component's UseItem, which applies the item's effect and writes itemDisc. GetItem raises the
 * saved level, creating the entry at level 1 when it is missing, refreshes the row through
 * ItemInit, and shows the result in the NewsDialog held by GameMaster.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemContent : MonoBehaviour
{

    [SerializeField]
    private string itemName;
    [SerializeField]
    private string englishName;
    [SerializeField]
    private string setumei;

    public Sprite itemImage;
    public Text levelText;
    public Text itemNameText;
    public Text itemDisc;
    [HideInInspector]
    public int indexNum;

    /// <summary>
    /// How many children of rareImageBG are switched on, in child order; the rest are switched off.
    /// </summary>
    public int itemRareRate;
    public GameObject rareImageBG;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ItemInit(int num)
    {

        indexNum = num;

        // A NullReferenceException anywhere below, such as a null save entry or an unassigned
        // Text, hides the whole row instead of propagating.
        try
        {
            var itemData = SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum];
            itemData.isGotBool = true;

            if (!itemData.isGotBool)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);

                levelText.text = "Lv." + SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level + string.Empty;

                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    itemNameText.text = itemName;
                }
                else
                {
                    itemNameText.text = englishName;
                }

                // If this child path is absent, FindChild yields null, the GetComponent call
                // throws, and the catch hides the row.
                transform.FindChild("ItemMainBG/ItemImage").GetComponent<Image>().sprite = itemImage;

                GetComponent<ItemInterface>().UseItem(SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level);

                int i = 0;

                //レアリティ表示！ほんとに作りたかった機能だな
                foreach (Transform child in rareImageBG.transform)
                {
                    if (i < itemRareRate)
                    {
                        child.gameObject.SetActive(true);
                        i++;
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }

            }

        }
        catch (System.NullReferenceException)
        {
            gameObject.SetActive(false);

        }
    }

    //アイテムを取得した時
    public void GetItem()
    {
        SoundManager.Instance.PlaySE(3);

        try
        {
            SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].isGotBool = true;

            SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level++;
        }
        catch (System.NullReferenceException)
        {
            gameObject.SetActive(true);
            transform.parent.GetComponent<ScrollContent>().SetParentHeight();
            // A null entry throws on the first access in the try block; the row is shown and the
            // parent list resized before the entry is created at level 1.
            SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum] = new ItemSaveData();

            SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level = 1;
            SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].isGotBool = true;
        }

        levelText.text = "Lv." + SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level + string.Empty;

        GetComponent<ItemInterface>().UseItem(SavableSingleton<SaveData>.Instance.itemSaveDataList[indexNum].level);

        ItemInit(indexNum);

        //ニュース画面表示
        DialogContent dialogContent = new DialogContent();
        dialogContent.image = itemImage;
        dialogContent.discText = itemDisc.text;
        dialogContent.titleText = itemNameText.text;
        dialogContent.rareRate = itemRareRate;

        FindObjectOfType<GameMaster>().newsDialog.GetComponent<NewsDialog>().DialogInit(dialogContent);
    }


}
