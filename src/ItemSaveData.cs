public class ItemSaveData
{
    // [課金リサーチ]

    // 研究済みかどうか(初期値false)
    public bool isGotBool = false;  
    // 研究レベルの初期値
    public int level = 1;
}
