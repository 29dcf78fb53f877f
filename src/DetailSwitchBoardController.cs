/*
 * Close-up of a switch board holding a panel puzzle, a valve to collect as item 9 and a lever.
 * Three panels each cycle through sprites 1 to 4; pressing OK compares them with the stored
 * answer. A match sets R7CordQuestClear and shows the board open, while a miss shows a failure
 * text and resets the panels. Once the puzzle is cleared, OK only closes the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailSwitchBoardController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    private AtlasSprite atlasSprite;

    /// <summary>
    /// Index 0 belongs to no panel (they are numbered 1 to 3) and is 0 in both arrays, so it always
    /// matches; the other starting values show each panel at sprite 1.
    /// </summary>
    private int[] answer = { 0, 1, 1, 1 };
    /// <summary>
    /// Target values for panels 1, 2 and 3 are 1, 3 and 2.
    /// </summary>
    private int[] correctAnswer =  { 0, 1, 3, 2 };

    /// <summary>
    /// Starts true and is cleared by the first mismatch in AnswerCheck; Reset sets it back so the
    /// next attempt is judged afresh.
    /// </summary>
    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        atlasSprite = new AtlasSprite("Images/Room7_Texture");

        //フッター矢印
        GameManager.gameManager.SetArrow(string.Empty);

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            GameManager.gameManager.HideDetail();
        }, false);

        ClickEvent.SetOnClickEvent(roomGO["Valve"], () =>
        {
            GetItemValve();
        });

        ClickEvent.SetOnClickEvent(roomGO["SwitchOff"], () =>
        {
            OnClickSwitch();
        });

        for (int i = 1; i <= 3; i++)
        {
            // Each closure needs its own copy: capturing i would give every handler the value left
            // after the loop, 4.
            int i_Copy = i;

            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
            {
                OnClickPanel(i_Copy);
            });
        }

        ClickEvent.SetOnClickEvent(roomGO["ButtonOk"], () =>
        {
            if (!UserData.GetFlag("R7CordQuestClear"))
            {
                AnswerCheck();
            }
            else
            {
                GameManager.gameManager.HideDetail();
            }
        }, false);

        // Reset runs on every open, so panel settings are not kept between visits.
        Reset();
        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("R7CordQuestClear"))
        {
            roomGO["SwitchBoardCloseObject"].SetActive(false);
            roomGO["SwitchBoardOpenObject"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemValve"))
        {
            roomGO["Valve"].SetActive(false);
        }

        if (UserData.GetFlag("OnClickSwitch"))
        {
            roomGO["SwitchOff"].SetActive(false);
            roomGO["SwitchOn"].SetActive(true);
        }
    }

    private void GetItemValve()
    {
        if (!GameManager.gameManager.GetItem(9)) return;
        UserData.SetFlag("GetItemValve", true);

        GameManager.gameManager.ShowTapText("GetItemValve");
        ChangeImagesByFlag();
    }

    private void OnClickSwitch()
    {
        GameManager.gameManager.ShowTapText("OnlySEMonoLever");

        // Room7Controller reads OnClickSwitch, with OnClickValve, to choose which boss animation
        // to start.
        UserData.SetFlag("OnClickSwitch", true);
        ChangeImagesByFlag();
    }

    private void Reset()
    {
        answer = new int[] { 0, 1, 1, 1 };

        for (int i = 1; i <= answer.Length - 1; i++)
        {
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("SwitchBoard_Panel_" + answer[i]);
        }

        isEpual = true;
    }

    private void OnClickPanel(int buttonNumber)
    {
        Sound.PlaySE("pyoko");

        // Values cycle 1, 2, 3, 4 and back to 1; a panel at 4 wraps to 1 on the next tap.
        if (answer[buttonNumber] < 4)
        {
            answer[buttonNumber] += 1;
        }
        else
        {
            answer[buttonNumber] = 1;
        }

        roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite =
            atlasSprite.GetSprite("SwitchBoard_Panel_" + answer[buttonNumber]);
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R7CordQuestClear"))
        {
            return;
        }

        // All four entries are compared in order; index 0 always matches, so panels 1 to 3 decide
        // the result.
        for (int i = 0; i <= answer.Length - 1; i++)
        {
            if (!correctAnswer[i].Equals(answer[i]))
            {
                isEpual = false;
                break;
            }
        }

        // On failure Reset restores every panel to 1 and isEpual to true before the next try.
        if (!isEpual)
        {
            GameManager.gameManager.ShowTapText("R7CordQuestFailure");
            Reset();
        }
        else
        {
            UserData.SetFlag("R7CordQuestClear", true);
            GameManager.gameManager.ShowTapText("R7CordQuestClear");

            ChangeImagesByFlag();
        }
    }
}
