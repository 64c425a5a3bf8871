/// <summary>
/// One of the game's items and how far the player has come with it.
/// </summary>
public class EscapeItemData
{
    public int itemNo;
    public int itemStatus;      // 0 未取得　1 所持　2 使用済
}
