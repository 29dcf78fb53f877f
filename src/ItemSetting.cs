/*
 * Describes fourteen inventory items, each with a number, a name, text, a face string and
 * combining data. They sit in a Japanese table and an overseas table with the same keys and the
 * same numbers, plus two sprite arrays shared by both languages. GetItemData picks the table by
 * Initializer.language and merges the entry with the two sprites at the same index into a new
 * ItemSettingBase. Items that combine come in pairs that name each other in synthesisNumber and
 * share a completionNumber: 2 with 10 gives 11, 4 with 5 gives 6, and 12 with 13 gives 14. Items
 * that do not combine carry -1 in both numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlike the hint tables, the item tables are instance fields, so each ItemSetting component holds
/// its own pair of dictionaries. A repeated key in either initializer would throw ArgumentException
/// when the component is created.
/// </summary>
public class ItemSetting : MonoBehaviour
{
    /// <summary>
    /// アイテム画像
    /// </summary>
    public Sprite[] itemSP;
    /// <summary>
    /// アイテム取得画像
    /// </summary>
    public Sprite[] itemGetSP;


    /// <summary>
    /// アイテム情報
    /// </summary>
    public Dictionary<int, ItemSettingBase> itemSetting = new Dictionary<int, ItemSettingBase>() {
        // 1
    { 1, new ItemSettingBase() {
        itemNumber = 1,
        itemName = "紙くず",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 2
    { 2, new ItemSettingBase() {
        itemNumber = 2,
        itemName = "木の板",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 10,
        completionNumber = 11 }
        },
        // 3
    { 3, new ItemSettingBase() {
        itemNumber = 3,
        itemName = "ドライバー",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 4
    { 4, new ItemSettingBase() {
        itemNumber = 4,
        itemName = "フック",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 5,
        completionNumber = 6 }
        },
        // 5
    { 5, new ItemSettingBase() {
        itemNumber = 5,
        itemName = "パイプ",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 4,
        completionNumber = 6 }
        },
        // 6
    { 6, new ItemSettingBase() {
        itemNumber = 6,
        itemName = "パイプ",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 7
    { 7, new ItemSettingBase() {
        itemNumber = 7,
        itemName = "牢屋の鍵",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 8
    { 8, new ItemSettingBase() {
        itemNumber = 8,
        itemName = "鉄の棒",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 9
    { 9, new ItemSettingBase() {
        itemNumber = 9,
        itemName = "バルブ",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 10
    { 10, new ItemSettingBase() {
        itemNumber = 10,
        itemName = "ビス",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 2,
        completionNumber = 11 }
        },
        // 11
    { 11, new ItemSettingBase() {
        itemNumber = 11,
        itemName = "六角レンチ",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 12
    { 12, new ItemSettingBase() {
        itemNumber = 12,
        itemName = "ゴム栓",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 13,
        completionNumber = 14 }
        },
        // 13
    { 13, new ItemSettingBase() {
        itemNumber = 13,
        itemName = "樽",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 12,
        completionNumber = 14 }
        },
        // 14
    { 14, new ItemSettingBase() {
        itemNumber = 14,
        itemName = "樽",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },

    };


    /// <summary>
    /// アイテム情報（海外）
    /// </summary>
    public Dictionary<int, ItemSettingBase> itemSetting_Overseas = new Dictionary<int, ItemSettingBase>() {
        // 1
    { 1, new ItemSettingBase() {
        itemNumber = 1,
        itemName = "Paper",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 2
    { 2, new ItemSettingBase() {
        itemNumber = 2,
        itemName = "Board",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 10,
        completionNumber = 11 }
        },
        // 3
    { 3, new ItemSettingBase() {
        itemNumber = 3,
        itemName = "Screwdriver",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 4
    { 4, new ItemSettingBase() {
        itemNumber = 4,
        itemName = "Hook",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 5,
        completionNumber = 6 }
        },
        // 5
    { 5, new ItemSettingBase() {
        itemNumber = 5,
        itemName = "Pipe",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 4,
        completionNumber = 6 }
        },
        // 6
    { 6, new ItemSettingBase() {
        itemNumber = 6,
        itemName = "Pipe",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 7
    { 7, new ItemSettingBase() {
        itemNumber = 7,
        itemName = "Key",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 8
    { 8, new ItemSettingBase() {
        itemNumber = 8,
        itemName = "Stick",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 9
    { 9, new ItemSettingBase() {
        itemNumber = 9,
        itemName = "Valve",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 10
    { 10, new ItemSettingBase() {
        itemNumber = 10,
        itemName = "Bolt",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 2,
        completionNumber = 11 }
        },
        // 11
    { 11, new ItemSettingBase() {
        itemNumber = 11,
        itemName = "Hex Wrench",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },
        // 12
    { 12, new ItemSettingBase() {
        itemNumber = 12,
        itemName = "Wood stopper",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 13,
        completionNumber = 14 }
        },
        // 13
    { 13, new ItemSettingBase() {
        itemNumber = 13,
        itemName = "Barrel",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = true,
        synthesisNumber = 12,
        completionNumber = 14 }
        },
        // 14
    { 14, new ItemSettingBase() {
        itemNumber = 14,
        itemName = "Barrel",
        itemText = string.Empty,
        face = string.Empty,
        isSynthesis = false,
        synthesisNumber = -1,
        completionNumber = -1 }
        },

    };



    /// <summary>
    /// アイテム情報を取得する
    /// </summary>
    public ItemSettingBase GetItemData(int itemID)
    {
        // A new object is built on each call. No table entry sets itemImage or itemGetImage, so
        // the images come only from the sprite arrays.
        ItemSettingBase data = new ItemSettingBase();

        // This is an exact, case-sensitive match; every other value of Initializer.language, null
        // included, selects the overseas table.
        if (Initializer.language == "Japanese")
        {
            // itemID must be a key, 1 to 14. An unknown ID throws KeyNotFoundException here,
            // before either sprite array is read.
            data.itemNumber = itemSetting[itemID].itemNumber;
            data.itemName = itemSetting[itemID].itemName;
            data.itemText = itemSetting[itemID].itemText;
            // The sprite arrays are indexed directly by item ID, not by ID minus one. They
            // therefore need at least 15 elements to reach ID 14, and no table key reaches element
            // 0. A shorter array throws IndexOutOfRangeException, and the same arrays serve both
            // languages.
            data.itemImage = itemSP[itemID];
            // itemGetSP uses the same indexing as itemSP, so the two arrays must stay aligned by
            // item ID.
            data.itemGetImage = itemGetSP[itemID];
            // face and itemText are empty strings in every entry of both tables.
            data.face = itemSetting[itemID].face;
            // When isSynthesis is true, synthesisNumber names the partner item and
            // completionNumber names the item both become. Item 5 gives partner 4 and result 6,
            // and item 4 points back to 5 with the same result.
            data.isSynthesis = itemSetting[itemID].isSynthesis;
            data.synthesisNumber = itemSetting[itemID].synthesisNumber;
            data.completionNumber = itemSetting[itemID].completionNumber;
        }
        else
        {
            // Only the names differ from the Japanese branch; numbers, flags, empty strings and
            // sprites come out the same for a given ID.
            data.itemNumber = itemSetting_Overseas[itemID].itemNumber;
            // Names repeat across IDs: 5 and 6 are both "Pipe", and 13 and 14 are both "Barrel",
            // so items are told apart by number, not by name.
            data.itemName = itemSetting_Overseas[itemID].itemName;
            data.itemText = itemSetting_Overseas[itemID].itemText;
            data.itemImage = itemSP[itemID];
            data.itemGetImage = itemGetSP[itemID];
            data.face = itemSetting_Overseas[itemID].face;
            data.isSynthesis = itemSetting_Overseas[itemID].isSynthesis;
            data.synthesisNumber = itemSetting_Overseas[itemID].synthesisNumber;
            data.completionNumber = itemSetting_Overseas[itemID].completionNumber;
        }
        // The caller gets a separate object, so reassigning its fields leaves both tables
        // untouched.
        return data;
    }
}
