/*
 * Maps string event keys to a room number, a line of text and an se string. The Japanese and
 * overseas tables hold the same 34 keys with the same room numbers and se values and differ only
 * in text. GetTapTextData picks the table by Initializer.language and returns a new
 * TapTextSettingBase with the three fields copied. Keys beginning with "OnlySE" carry room 0 and
 * empty text, so only their se is set, while keys such as "OnClickKey" carry text with an empty
 * se. The "Clear" and "Failure" keys for rooms 2, 3, 7 and 9 share the same two lines and se
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tables are instance fields, so each TapTextSetting component holds its own copy. Keys are
/// matched with the default string comparer, which is ordinal and case-sensitive, so "getitempaper"
/// does not find "GetItemPaper". A repeated key in an initializer would throw ArgumentException
/// when the component is created.
/// </summary>
public class TapTextSetting : MonoBehaviour
{
    /// <summary>
    /// 吹き出し情報
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting = new Dictionary<string, TapTextSettingBase>() {
        // 1
        { "GetItemPaper", new TapTextSettingBase() {
        roomNumber = 1,
        text = "これは何だろう？",
        se = "item_get"}
        },
        // 2
        { "UseItemKeyBefore", new TapTextSettingBase() {
        roomNumber = 1,
        text = "カギが閉まっていて開かない",
        se = string.Empty}
        },
        // 3
        { "UseItemKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "カギが開いたようだ",
        se = "key_open"}
        },
        // 4
        { "OnClickKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "手が届かないみたいだ",
        se = string.Empty}
        },
        // 5
        { "UseItemPipe_Key", new TapTextSettingBase() {
        roomNumber = 1,
        text = "うまくとれない・・・",
        se = string.Empty}
        },
        // 6
        { "GetItemKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "カギを手に入れた！",
        se = "item_get"}
        },
        // 7
        { "R2SinkQuestClear", new TapTextSettingBase() {
        roomNumber = 2,
        text = "正解にゃ！",
        se = "answer"}
        },
        // 8
        { "R2SinkQuestFailure", new TapTextSettingBase() {
        roomNumber = 2,
        text = "ハズレにゃ",
        se = "hazure"}
        },
        // 9
        { "GetItemDriver", new TapTextSettingBase() {
        roomNumber = 2,
        text = "ドライバーを手に入れた！",
        se = "item_get"}
        },
        // 10
        { "GetItemIronRod", new TapTextSettingBase() {
        roomNumber = 2,
        text = "鉄の棒のようだ",
        se = "item_get"}
        },
        // 11
        { "R2HandrailQuestClear", new TapTextSettingBase() {
        roomNumber = 2,
        text = "正解にゃ！",
        se = "answer"}
        },
        // 12
        { "R2HandrailQuestFailure", new TapTextSettingBase() {
        roomNumber = 2,
        text = "ハズレにゃ",
        se = "hazure"}
        },
        // 13
        { "GetItemPipe", new TapTextSettingBase() {
        roomNumber = 2,
        text = "パイプを手に入れた！",
        se = "item_get"}
        },
        // 14
        { "GetItemHookPipe", new TapTextSettingBase() {
        roomNumber = 2,
        text = "これで離れた物もひっかけれる！",
        se = "item_get"}
        },
        // 15
        { "GetItemWoodBoard", new TapTextSettingBase() {
        roomNumber = 3,
        text = "木の板を拾った",
        se = "item_get"}
        },
        // 16
        { "R3BomQuestClear", new TapTextSettingBase() {
        roomNumber = 3,
        text = "正解にゃ！",
        se = "answer"}
        },
        // 17
        { "R3BomQuestFailure", new TapTextSettingBase() {
        roomNumber = 3,
        text = "ハズレにゃ",
        se = "hazure"}
        },
        // 18
        { "GetItemHook", new TapTextSettingBase() {
        roomNumber = 4,
        text = "何かひっかけれそうだ",
        se = "item_get"}
        },
        // 19
        { "GetItemScrew", new TapTextSettingBase() {
        roomNumber = 5,
        text = "何かの部品だろうか？？",
        se = "item_get"}
        },
        // 20
        { "GetItemWrench", new TapTextSettingBase() {
        roomNumber = 5,
        text = "ぴったりはまった！",
        se = "item_get"}
        },
        // 21
        { "OnClickBoss", new TapTextSettingBase() {
        roomNumber = 7,
        text = "助けてくれたら出口を教えてあげるにゃ",
        se = string.Empty}
        },
        // 22
        { "R7CordQuestClear", new TapTextSettingBase() {
        roomNumber = 7,
        text = "正解にゃ！",
        se = "answer"}
        },
        // 23
        { "R7CordQuestFailure", new TapTextSettingBase() {
        roomNumber = 7,
        text = "ハズレにゃ",
        se = "hazure"}
        },
        // 24
        { "GetItemValve", new TapTextSettingBase() {
        roomNumber = 7,
        text = "鉄のハンドルを手に入れた！",
        se = "item_get"}
        },
        // 25
        { "OnClickWater", new TapTextSettingBase() {
        roomNumber = 7,
        text = "水がたまっている",
        se = string.Empty}
        },
        // 26
        { "R9ButtonQuestClear", new TapTextSettingBase() {
        roomNumber = 9,
        text = "正解にゃ！",
        se = "answer"}
        },
        // 27
        { "R9ButtonQuestFailure", new TapTextSettingBase() {
        roomNumber = 9,
        text = "ハズレにゃ",
        se = "hazure"}
        },
        // 28
        { "GetItemStopper", new TapTextSettingBase() {
        roomNumber = 9,
        text = "ゴム栓を手に入れた！",
        se = "item_get"}
        },
        // 29
        { "OnClickWhiteCat", new TapTextSettingBase() {
        roomNumber = 3,
        text = "たすけてにゃ～",
        se = string.Empty}
        },
        // 30
        { "OnlySEJail", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "jail"}
        },
        // 31
        { "OnlySEMonoIn", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "mono_in"}
        },
        // 32
        { "OnlySEMonoLever", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "lever"}
        },
        // 33
        { "OnlySEItemGet", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "item_get"}
        },
        // 34
        { "OnlySEWaterThrow", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "water_throw"}
        },

    };


    /// <summary>
    /// 吹き出し情報
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting_Overseas = new Dictionary<string, TapTextSettingBase>() {
        // 1
        { "GetItemPaper", new TapTextSettingBase() {
        roomNumber = 1,
        text = "What is this?",
        se = "item_get"}
        },
        // 2
        { "UseItemKeyBefore", new TapTextSettingBase() {
        roomNumber = 1,
        text = "The key is closed and it will not open",
        se = string.Empty}
        },
        // 3
        { "UseItemKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "The key seems to have opened.",
        se = "key_open"}
        },
        // 4
        { "OnClickKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "It seems that it does not reach",
        se = string.Empty}
        },
        // 5
        { "UseItemPipe_Key", new TapTextSettingBase() {
        roomNumber = 1,
        text = "I can not take it well.",
        se = string.Empty}
        },
        // 6
        { "GetItemKey", new TapTextSettingBase() {
        roomNumber = 1,
        text = "I got the key!",
        se = "item_get"}
        },
        // 7
        { "R2SinkQuestClear", new TapTextSettingBase() {
        roomNumber = 2,
        text = "Correct!",
        se = "answer"}
        },
        // 8
        { "R2SinkQuestFailure", new TapTextSettingBase() {
        roomNumber = 2,
        text = "Miss",
        se = "hazure"}
        },
        // 9
        { "GetItemDriver", new TapTextSettingBase() {
        roomNumber = 2,
        text = "I got the Flat-head screwdriver!",
        se = "item_get"}
        },
        // 10
        { "GetItemIronRod", new TapTextSettingBase() {
        roomNumber = 2,
        text = "It looks like an stick",
        se = "item_get"}
        },
        // 11
        { "R2HandrailQuestClear", new TapTextSettingBase() {
        roomNumber = 2,
        text = "Correct!",
        se = "answer"}
        },
        // 12
        { "R2HandrailQuestFailure", new TapTextSettingBase() {
        roomNumber = 2,
        text = "Miss",
        se = "hazure"}
        },
        // 13
        { "GetItemPipe", new TapTextSettingBase() {
        roomNumber = 2,
        text = "I got a pipe!",
        se = "item_get"}
        },
        // 14
        { "GetItemHookPipe", new TapTextSettingBase() {
        roomNumber = 2,
        text = "You can catch something far away with this",
        se = "item_get"}
        },
        // 15
        { "GetItemWoodBoard", new TapTextSettingBase() {
        roomNumber = 3,
        text = "I got a wooden board",
        se = "item_get"}
        },
        // 16
        { "R3BomQuestClear", new TapTextSettingBase() {
        roomNumber = 3,
        text = "Correct!",
        se = "answer"}
        },
        // 17
        { "R3BomQuestFailure", new TapTextSettingBase() {
        roomNumber = 3,
        text = "Miss",
        se = "hazure"}
        },
        // 18
        { "GetItemHook", new TapTextSettingBase() {
        roomNumber = 4,
        text = "I am going to catch something with this",
        se = "item_get"}
        },
        // 19
        { "GetItemScrew", new TapTextSettingBase() {
        roomNumber = 5,
        text = "Is it a part of something?",
        se = "item_get"}
        },
        // 20
        { "GetItemWrench", new TapTextSettingBase() {
        roomNumber = 5,
        text = "Fitted tightly",
        se = "item_get"}
        },
        // 21
        { "OnClickBoss", new TapTextSettingBase() {
        roomNumber = 7,
        text = "I will tell you the exit if you help me",
        se = string.Empty}
        },
        // 22
        { "R7CordQuestClear", new TapTextSettingBase() {
        roomNumber = 7,
        text = "Correct!",
        se = "answer"}
        },
        // 23
        { "R7CordQuestFailure", new TapTextSettingBase() {
        roomNumber = 7,
        text = "Miss",
        se = "hazure"}
        },
        // 24
        { "GetItemValve", new TapTextSettingBase() {
        roomNumber = 7,
        text = "I got an valve!",
        se = "item_get"}
        },
        // 25
        { "OnClickWater", new TapTextSettingBase() {
        roomNumber = 7,
        text = "Water is accumulating",
        se = string.Empty}
        },
        // 26
        { "R9ButtonQuestClear", new TapTextSettingBase() {
        roomNumber = 9,
        text = "Correct!",
        se = "answer"}
        },
        // 27
        { "R9ButtonQuestFailure", new TapTextSettingBase() {
        roomNumber = 9,
        text = "Miss",
        se = "hazure"}
        },
        // 28
        { "GetItemStopper", new TapTextSettingBase() {
        roomNumber = 9,
        text = "I got a Wood stopper!",
        se = "item_get"}
        },
        // 29
        { "OnClickWhiteCat", new TapTextSettingBase() {
        roomNumber = 3,
        text = "Help me!'meow'",
        se = string.Empty}
        },
        // 30
        { "OnlySEJail", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "jail"}
        },
        // 31
        { "OnlySEMonoIn", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "mono_in"}
        },
        // 32
        { "OnlySEMonoLever", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "lever"}
        },
        // 33
        { "OnlySEItemGet", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "item_get"}
        },
        // 34
        { "OnlySEWaterThrow", new TapTextSettingBase() {
        roomNumber = 0,
        text = string.Empty,
        se = "water_throw"}
        },

    };

    /// <summary>
    /// 吹き出し情報を取得する
    /// </summary>
    public TapTextSettingBase GetTapTextData(string textID)
    {
        // A fresh object is made for each call, so a caller that edits the result leaves the
        // shared entries unchanged.
        TapTextSettingBase data = new TapTextSettingBase();

        // This is an exact, case-sensitive test; any language value other than "Japanese",
        // including null, reads the overseas table.
        if (Initializer.language == "Japanese")
        {
            // textID must be one of the 34 keys. An unknown key throws KeyNotFoundException and a
            // null key throws ArgumentNullException, before any field is filled. roomNumber is 0
            // for the "OnlySE" keys and otherwise one of 1, 2, 3, 4, 5, 7 or 9.
            data.roomNumber = tapTextSetting[textID].roomNumber;
            // For the "OnlySE" keys this is the empty string rather than null.
            data.text = tapTextSetting[textID].text;
            // This is empty for keys that have no se, such as "UseItemKeyBefore", "OnClickKey" and
            // "OnClickWater", and it is never null in either table.
            data.se = tapTextSetting[textID].se;
        }
        else
        {
            // The overseas table has the same keys as the Japanese one, so a key valid in one
            // language is valid in the other, and roomNumber comes out identical for both.
            data.roomNumber = tapTextSetting_Overseas[textID].roomNumber;
            data.text = tapTextSetting_Overseas[textID].text;
            // se values match the Japanese table entry for entry, so only the text changes with
            // language.
            data.se = tapTextSetting_Overseas[textID].se;
        }

        // Every valid key returns a filled object; neither branch returns null.
        return data;

    }


}
