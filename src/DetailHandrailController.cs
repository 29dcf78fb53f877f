/*
 * Runs the handrail button-sequence puzzle. Two buttons are pressed in order, the first five
 * presses are recorded, and ButtonOk compares them to a fixed sequence. Press and release events
 * swap each button's sprite between normal and pushed images from the Room2 atlas. The puzzle
 * handlers are wired only while R2HandrailQuestClear is unset. Once the puzzle is solved, the rods
 * swap and the pipe can be taken from Lod2, which records GetItemPipe and hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailHandrailController : LayoutController
{
    private AtlasSprite atlasSprite;

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// Counts every press since the last reset, including presses past the fifth.
    /// </summary>
    private int pushCount = 0;

    private bool isPush = false;

    /// <summary>
    /// Slot 0 stays 0; slots 1 to 5 hold which button, 1 or 2, was pressed at that step.
    /// </summary>
    private int[] answer = new int[6];
    /// <summary>
    /// The winning sequence is buttons 1, 2, 2, 1, 2.
    /// </summary>
    private int[] correctAnswer = { 0, 1, 2, 2, 1, 2 };

    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        // Must be loaded before the press handlers can fire, since ChangeButtonImage reads its
        // sprites from it.
        atlasSprite = new AtlasSprite("Images/Room2_Texture");

        GameManager.gameManager.SetArrow("");

        ClickEvent.SetOnClickEvent(
            obj: roomGO["ButtonBatsu"],
            action: () =>
            {
                GameManager.gameManager.HideDetail();
            },
            canSound: false,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Lod2"],
            action: () =>
            {
                GetItemPipe();
            },
            canSound: true,
            delay: 0
        );

        if (UserData.GetFlag("R2HandrailQuestClear") == false)
        {
            for (int i = 1; i <= 2; i++)
            {
                int i_Copy = i;
                ClickEvent.SetOnClickEvent(
                    obj: roomGO["Button" + i],
                    action: () =>
                    {
                        OnClickPanel(i_Copy);
                    },
                    canSound: true,
                    delay: 0
                );
            }

            for (int i = 1; i <= 2; i++)
            {
                int i_Copy = i;
                ClickEvent.SetOnPressEvent(
                    obj: roomGO["Button" + i],
                    action: () =>
                    {
                        isPush = true;
                        ChangeButtonImage(i_Copy);
                    },
                    canSound: true,
                    delay: 0
                );
            }

            for (int i = 1; i <= 2; i++)
            {
                int i_Copy = i;
                ClickEvent.SetOnReleaseEvent(
                    obj: roomGO["Button" + i],
                    action: () =>
                    {
                        isPush = false;
                        ChangeButtonImage(i_Copy);
                    },
                    canSound: true,
                    delay: 0
                );
            }

            ClickEvent.SetOnClickEvent(
                obj: roomGO["ButtonOk"],
                action: () =>
                {
                    AnswerCheck();
                },
                canSound: false,
                delay: 0
            );

            // Each visit to an unsolved puzzle starts from an empty sequence.
            Reset();
        }

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        // Solving hides the OK button and swaps Lod1 for Lod2, which carries the pipe pickup.
        if (UserData.GetFlag("R2HandrailQuestClear"))
        {
            roomGO["ButtonOk"].SetActive(false);
            roomGO["Lod1"].SetActive(false);
            roomGO["Lod2"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemPipe"))
        {
            roomGO["Lod2"].SetActive(false);
        }
    }

    private void GetItemPipe()
    {
        // If GetItem returns false, the flag stays unset and the pipe stays in place.
        if (!GameManager.gameManager.GetItem(5)) return;

        UserData.SetFlag("GetItemPipe", true);

        GameManager.gameManager.ShowTapText("GetItemPipe");

        ChangeImagesByFlag();
    }

    private void Reset()
    {
        for (int i = 1; i <= 5; i++)
        {
            answer[i] = 0;
        }

        pushCount = 0;
        isEpual = true;
    }

    private void OnClickPanel(int buttonNumber)
    {
        if (UserData.GetFlag("R2HandrailQuestClear"))
        {
            return;
        }

        pushCount++;
        Sound.PlaySE("pyoko");
        // Presses past the fifth play the sound but are not recorded, so the first five decide the
        // result; with six presses, the sixth is ignored.
        if (pushCount > 5)
        {
            return;
        }

        // pushCount is 1-based at this point, so the first press lands in slot 1.
        answer[pushCount] = buttonNumber;
    }

    private void ChangeButtonImage(int buttonNumber)
    {
        if (UserData.GetFlag("R2HandrailQuestClear"))
        {
            return;
        }

        if (isPush == false)
        {
            roomGO["Button" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Handrail_Button");
        }
        else
        {
            roomGO["Button" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Handrail_ButtonPush");
        }
    }

    private void AnswerCheck()
    {
        // Reset before comparing so that an earlier failure doesn't carry over.
        isEpual = true;

        for (int i = 0; i <= answer.Length - 1; i++)
        {
            if (correctAnswer[i].Equals(answer[i]) == false)
            {
                isEpual = false;
                break;
            }
        }

        if (isEpual == false)
        {
            GameManager.gameManager.ShowTapText("R2HandrailQuestFailure");
            // A wrong sequence clears the recorded presses and the press count, so the player
            // starts over.
            Reset();
        }
        else
        {
            GameManager.gameManager.ShowTapText("R2HandrailQuestClear");
            UserData.SetFlag("R2HandrailQuestClear", true);
            ChangeImagesByFlag();
        }
    }
}
