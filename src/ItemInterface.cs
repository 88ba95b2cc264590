// アイテムの効果を適用する (ItemObject0～29)
public interface ItemInterface
{
    void UseItem(int level);
}
