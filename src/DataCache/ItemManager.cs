/*
 * Keeps the item list from the login reply; getUserItemByItemId returns the first item with that
 * Id, or null when none matches.
 */
using System.Collections.Generic;
using ProtoFiles;

namespace DataCache
{
    /// <summary>
    /// 玩家背包里的道具，登录时由服务器下发
    /// </summary>
    public static class ItemManager
    {
        public static List<ItemInfo> UserItems = new List<ItemInfo>();

        public static ItemInfo getUserItemByItemId(int itemId)
        {
            return UserItems.Find(item => item.Id == itemId);
        }
    }
}
