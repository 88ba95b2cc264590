// アイテムの効果を適用する (ItemObject3～9, 21～29)
public interface ItemInterface
{
    void UseItem(int level);
}
