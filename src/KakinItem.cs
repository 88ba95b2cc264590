[System.Serializable]
public class KakinItem
{
    // 課金アイテム管理

    // 製品の識別名
    public string productName;
    // 購入数
    public int amount;
}
