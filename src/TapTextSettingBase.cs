/*
 * Holds one tap line: room number, text and se string.
 */
using UnityEngine;

public class TapTextSettingBase
{
    public int roomNumber;
    public string text;
    public string se;
}
