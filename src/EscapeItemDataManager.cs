using System.Collections.Generic;

/// <summary>
/// Holds the game's items by number. An item is added the first time it is asked for, not got.
/// </summary>
public class EscapeItemDataManager
{
    public List<EscapeItemData> itemDataList = new List<EscapeItemData>();

    public EscapeItemData getItemData(int item_no)
    {
        EscapeItemData item = itemDataList.Find(i => i.itemNo == item_no);
        if (item == null)
        {
            item = new EscapeItemData();
            item.itemNo = item_no;
            itemDataList.Add(item);
        }
        return item;
    }
}
