/*
 * Data for one item: number, name, text, face, two sprites and combining fields.
 */
using UnityEngine;

public class ItemSettingBase
{
    public int itemNumber;
    public string itemName;
    public string itemText;
    public Sprite itemImage;
    public Sprite itemGetImage;
    public string face;
    public bool isSynthesis;
    public int synthesisNumber;
    public int completionNumber;
}
