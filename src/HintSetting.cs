/*
 * Serves puzzle hints from two fixed tables keyed 1 to 11. Each hint has a title, a detail and a
 * fuller detail. One table is Japanese; the other is used for every other value of
 * Initializer.language. GetHintData returns one hint for the current language. GetHintDataList
 * returns the hints of one seven-hint page, and the static GetMaxPage says how many such pages
 * exist. Both paging methods assume seven hints per page and keys that run without gaps from 1, so
 * a table's Count is also its highest key. The tables are static, so every instance of the
 * component shares them, and no method here writes to them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hint tables belong to the type, but GetHintData and GetHintDataList are instance methods, so
/// callers need a HintSetting reference, while GetMaxPage can be called on the type itself.
/// </summary>
public class HintSetting : MonoBehaviour
{
    /// <summary>
    /// ヒント情報
    /// </summary>
    static Dictionary<int, HintSettingBase> hintSetting = new Dictionary<int, HintSettingBase>() {
        // 1
        { 1, new HintSettingBase() {
            hintTitle = "洗面台の扉の開け方",
            hintDetail = "柵の外から紙くずをひろいましょう",
            hintMoreDetail ="文字数が答えです。\n「緑を5つ」「赤を3つ」「青を4つ」\n色をつけましょう"
        # region 他
            // 2
        }},{ 2, new HintSettingBase() {
            hintTitle = "手すりの謎",
            hintDetail = "左右のボタンを順番に押す謎です。猫のマークに注目",
            hintMoreDetail = "トイレの便器の足跡です。答えは\n「右・左・左・右・左」\nパイプがはずれるのでてにいれましょう"
        // 3
        }},{ 3, new HintSettingBase() {
            hintTitle = "牢屋の開け方",
            hintDetail = "カギまで手が届きません。パイプの先にひっかけれるものがあれば取れます",
            hintMoreDetail = "ベッドの枕元のポールに「フック」があります。\n手すりの謎を解いて手に入れたパイプと合成しましょう"
        // 4
        }},{ 4, new HintSettingBase() {
            hintTitle = "壊れる壁",
            hintDetail = "牢屋の壁で部分的に色が変わっている所があります",
            hintMoreDetail = "床に「木の板」が落ちている部屋です。ヒビの入った壁を4回タップしましょう"
        // 5
        }},{ 5, new HintSettingBase() {
            hintTitle = "壁の謎(青の暗号)",
            hintDetail = "ベッドの足に木の板がついてます。マイナスドライバーを探しましょう",
            hintMoreDetail = "ドライバーは洗面台の扉を開けて排水管にガムテープが張ってあるところです"
        // 6
        }},{ 6, new HintSettingBase() {
            hintTitle = "壁の謎(緑の暗号)",
            hintDetail = "牢屋の外を詳しく探しましょう",
            hintMoreDetail = "かつ丼を食べた後のお碗を覗いてみましょう"
        // 7
        }},{ 7, new HintSettingBase() {
            hintTitle = "壁の謎(赤の暗号)",
            hintDetail = "赤色はこのままでは解けません。\nまずは牢屋の外の排水溝を「マイナスドライバー」で開けて地面を掘り「ビス」を手に入れます。",
            hintMoreDetail = "「木の板」と「ビス」をアイテム合成します。洗面所のボルトで止められた蓋を開けて「鉄の棒」を手に入れます。\n赤の暗号は牢屋の外の柵に書いてあります"
        // 8
        }},{ 8, new HintSettingBase() {
            hintTitle = "壁の謎",
            hintDetail = "鉄の棒を赤の円に使うと、赤の円も動かせるようになります。",
            hintMoreDetail = "暗号は色の頭文字を表してます\n青「B=6」、緑「G=L」、赤「R=T」\n青色が時計の6時、緑が時計の3時、赤が時計の3時45分の所に合わせましょう"
        // 9
        }},{ 9, new HintSettingBase() {
            hintTitle = "猫のたすけ方①",
            hintDetail = "大きな木箱がある部屋の壁の木を見ると「四角・丸・三角」とあります。",
            hintMoreDetail = "四角＝配管の左のCのマーク、三角＝木の板の袋のUのマーク、\n丸＝鉄球のついた鎖の開いている方向がヒントです\n木の板の矢印の方向から右から左に読む事がわかるので、\n丸の位置を「上・下・右」に合わせます"
        // 10
        }},{ 10, new HintSettingBase() {
            hintTitle = "猫のたすけ方②",
            hintDetail = "配電盤の謎を解き中をよく見ると「バルブ」が入ってます。\nすぐに電源をいれると失敗するので、いれてはいけません。",
            hintMoreDetail = "配管の木箱をタップして真ん中にもってきます。\n配管に「バルブ」を使って、回しましょう。\nその後に電源をいれます。"
        // 11
        }},{ 11, new HintSettingBase() {
            hintTitle = "脱出の仕方",
            hintDetail = "地下に来たら、右奥の壁に謎があります。持っている物を確認しましょう。",
            hintMoreDetail = "牢屋の外落ちていた「紙くず」のEを答える謎です。\nEの部分を黒くしましょう。\n「木栓」と「樽」を合成してから、樽を川に使いましょう。"
        #endregion
        }},

    };

    /// <summary>
    /// ヒント情報（海外）
    /// </summary>
    static Dictionary<int, HintSettingBase> hintSetting_Overseas = new Dictionary<int, HintSettingBase>() {
        // 1
        { 1, new HintSettingBase() {
            hintTitle = "Washbasin door",
            hintDetail = "Let's spread paper scraps from outside the fence",
            hintMoreDetail ="The number of characters is the answer. Let's color five green, three red and four blue"
        # region 他
            // 2
        }},{ 2, new HintSettingBase() {
            hintTitle = "Mystery of handrail",
            hintDetail = "This mystery pushes the left and right buttons in order. Please pay attention to the cat's mark",
            hintMoreDetail = "It is the footprint of the toilet's toilet bowl. The answer is 'right, left, left, right, left'. Let's leave the pipe out"
        // 3
        }},{ 3, new HintSettingBase() {
            hintTitle = "How to open a prison",
            hintDetail = "you can not reach key. You can take something that is hooked at the pipe tip if there is one",
            hintMoreDetail = "There is a 'hook' on the pillow side pole of the bed. Let's synthesize with the pipe you solved and solve the mystery of the handrail"
        // 4
        }},{ 4, new HintSettingBase() {
            hintTitle = "Broken Wall",
            hintDetail = "There are walls whose colors have changed.",
            hintMoreDetail = "It is a room where \"wooden board\" is falling on the floor. Tap the cracked wall 4 times."
        // 5
        }},{ 5, new HintSettingBase() {
            hintTitle = "3-color circle(Blue)",
            hintDetail = "A wooden plate is attached to the foot of the bed. Let's look for a flathead screwdriver.",
            hintMoreDetail = "The driver opens the sink in the washstand, and there is a gum tape on the drain pipe."
        // 6
        }},{ 6, new HintSettingBase() {
            hintTitle = "3-color circle(Green)",
            hintDetail = "Let's look outside the prison.",
            hintMoreDetail = "Let's peek into the bowl after having a bowl 'Katsu-don'."
        // 7
        }},{ 7, new HintSettingBase() {
            hintTitle = "3-color circle(Red)",
            hintDetail = "Red can not be solved as it is. First you can open drainage outside the prison with 'driver'. Let's dig the ground and get 'bolt'",
            hintMoreDetail = "We synthesize 'wooden board' and 'Bolt' items. Open the lid stopped by the bolt in the washroom and get the 'Iron bars'. The red cipher is on the fence outside the priso."
        // 8
        }},{ 8, new HintSettingBase() {
            hintTitle = "Hidden mystery",
            hintDetail = "The red circle moves with the use of an 'Iron bars'.",
            hintMoreDetail = "Ciphers represent acronyms of colors. Blue is 6 o'clock clock, green is clock 3 o'clock, red matches 3 o'clock 45 min of the clock Learn more."
        // 9
        }},{ 9, new HintSettingBase() {
            hintTitle = "How to help a cat.①",
            hintDetail = "Go to the room with the big wooden box and see the wooden plate on the wall, it is 'square, circle, triangle'.",
            hintMoreDetail = "When you look at the crack of the wooden plate, it becomes '←' reading, so it will be in the order of 'triangle, circle, square'. Align the answer so that it marks 'up, down, right'."
        // 10
        }},{ 10, new HintSettingBase() {
            hintTitle = "How to help a cat.②",
            hintDetail = "I solve the mystery of the switchboard and look at the inside of the switchboard 'valves' are included. It will fail if you turn on the power immediately, so do not put it.",
            hintMoreDetail = "Tap the piping wooden box and bring it to the middle. Let's use 'valve' for piping and turn it. Then turn on the power."
        // 11
        }},{ 11, new HintSettingBase() {
            hintTitle = "How to escape",
            hintDetail = "When you come to the basement, there is a mystery on the wall behind you. Let's check what you have.",
            hintMoreDetail = "It is a mystery to answer E of 'paper scraps' that had fallen outside the prison. Let's make E part black. Let's use a barrel for a river after synthesizing 'Wood stopper' and 'barrel'."
        #endregion
        }},

    };

    /// <summary>
    /// ヒント情報を取得する
    /// </summary>
    public HintSettingBase GetHintData(int hintID)
    {
        // A fresh object is filled and returned, so a caller that assigns its fields does not
        // alter the shared table entry.
        HintSettingBase data = new HintSettingBase();

        // The comparison is exact and case-sensitive. Only the string "Japanese" picks the
        // Japanese table, and any other value, including null, falls through to the overseas
        // table.
        if(Initializer.language == "Japanese")
        {
            // hintID must be a key of the table, 1 to 11 here. Any other number makes this indexer
            // throw KeyNotFoundException before any field is set.
            data.hintTitle = hintSetting[hintID].hintTitle;
            data.hintDetail = hintSetting[hintID].hintDetail;
            data.hintMoreDetail = hintSetting[hintID].hintMoreDetail;
        }
        else
        {
            // The overseas table has the same keys as the Japanese one, so the same hintID range
            // applies in either language.
            data.hintTitle = hintSetting_Overseas[hintID].hintTitle;
            data.hintDetail = hintSetting_Overseas[hintID].hintDetail;
            data.hintMoreDetail = hintSetting_Overseas[hintID].hintMoreDetail;
        }

        // Both branches fill all three fields from one table, so the result never mixes text from
        // the two languages.
        return data;
    }

    /// <summary>
    /// 指定ヒント情報を取得する
    /// </summary>
    public Dictionary<int, HintSettingBase> GetHintDataList(int page)
    {

        // table is the whole table for the current language; pageHints receives only this page's
        // slice.
        Dictionary<int, HintSettingBase> table;
        // Keys in pageHints keep the hint's number in the whole table, not its position on the
        // page, so page 2 yields keys 8 to 11 rather than 1 to 4.
        Dictionary<int, HintSettingBase> pageHints = new Dictionary<int, HintSettingBase>();

        // This is the first hint number on the page, at seven hints per page: page 1 starts at 1,
        // page 2 at 8, page 3 at 15. page must be 1 or higher; page 0 gives -6, which passes the
        // Count check below and then throws KeyNotFoundException on lookup.
        int start = 7 * (page - 1) + 1;

        if (Initializer.language == "Japanese")
        {
            // Only the reference is chosen here; the table itself is not copied.
            table = hintSetting;
        }
        else
        {
            table = hintSetting_Overseas;
        }

        // The loop covers at most seven numbers, start through start + 6, which matches the
        // divisor used in GetMaxPage.
        for (int i = start; i <= start + 6; i++)
        {
            // The loop stops at the end of the table, which works because the keys run 1 to Count
            // without gaps. With 11 hints, page 2 reads 8, 9, 10 and 11 and stops at 12. A page
            // past the end stops on its first number and returns an empty dictionary.
            if (i > table.Count) break;

            // These entries are the table's own objects, not copies as in GetHintData, so changing
            // a returned entry changes the shared table for every caller.
            pageHints[i] = table[i];
        }
        return pageHints;
    }

    /// <summary>
    /// ページ数取得
    /// </summary>
    public  static int GetMaxPage()
    {
        // Counts the Japanese table whatever the language. Both tables hold 11 hints, so the count
        // is the same for either.
        int num = hintSetting.Count;

        // Rounds the division by seven up. 11 hints give 11 / 7 = 1 with remainder 4, so 2 pages;
        // 14 hints would give exactly 2; an empty table gives 0.
        if (num % 7 == 0)
        {
            num = num / 7; 
        }
        else
        {
            // Integer division drops the remainder, so one page is added for the partly filled
            // last page.
            num = num / 7 + 1;
        }

        return num;
    }
}
