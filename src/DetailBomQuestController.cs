/*
 * Runs the wall-and-dial bomb puzzle shown as a detail view. A driver opens the wall over five
 * clicks, an iron rod fills the red hole, and three dials stepped by buttons must match a stored
 * combination. OnActiveLayout rebuilds the object lookup, wires the buttons, then restores dial
 * angles and images from UserData, so progress survives closing and reopening the view. Dial
 * positions live both in the answer array and in UserData's saved answers, and every change writes
 * both. ButtonOk checks the combination until R3BomQuestClear is set, then just closes the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DetailBomQuestController : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// Index 0 is padding kept at 0 so it matches correctAnswer[0]; slots 1 to 3 start at steps 1,
    /// 3 and 5.
    /// </summary>
    private int[] answer = { 0, 1, 3, 5 };
    private int[] correctAnswer = { 0, 5, 1, 3 };

    /// <summary>
    /// Indexed by dial step: steps 1 to 8 map to 0 through -315 degrees, each step turning the rod
    /// a further 45 degrees.
    /// </summary>
    private float[] rodRotate = { 0, 0, -45, -90, -135, -180, -225, -270, -315 };

    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        // The lookup must be refreshed before any roomGO key below is used.
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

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
            obj: roomGO["Wall5"],
            action: () =>
            {
                UseItemDriver();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["RedHole"],
            action: () =>
            {
                UseItemIronRod();
            },
            canSound: true,
            delay: 0
        );

        for (int i = 1; i <= 3; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(
            obj: roomGO["Button_" + i_Copy],
            action: () =>
            {
                OnClickPanel(i_Copy);
            },
            canSound: true,
            delay: 0
        );
        }

        ClickEvent.SetOnClickEvent(
            obj: roomGO["ButtonOk"],
            action: () =>
            {
                if (UserData.GetFlag("R3BomQuestClear") == false)
                {
                    AnswerCheck();
                }
                else
                {
                    GameManager.gameManager.HideDetail();
                }
            },
            canSound: false,
            delay: 0
        );

        AnswerSet();

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        // Five clicks fully open the wall and expose the dial buttons. A lower count hides panels
        // Wall1 up to that count, so a count of 2 hides Wall1 and Wall2.
        if (UserData.GetInt("WallClickCount") == 5)
        {
            roomGO["WallClose"].SetActive(false);
            roomGO["WallOpen"].SetActive(true);
            roomGO["Buttons"].SetActive(true);
        }
        else if (UserData.GetInt("WallClickCount") != 0)
        {
            for (int i = 1; i <= UserData.GetInt("WallClickCount"); i++)
            {
                roomGO["Wall" + i].SetActive(false);
            }
        }

        if (UserData.GetFlag("UseItemIronRod"))
        {
            roomGO["RedHole"].SetActive(false);
            roomGO["RodDontMove"].SetActive(true);
            roomGO["ButtonHold"].SetActive(false);
            roomGO["Button_3"].SetActive(true);
        }
    }

    private void UseItemDriver()
    {
        // Counting stops at 5, so the wall state never goes past the fully open case.
        int count = UserData.GetInt("WallClickCount");
        if (count == 5)
        {
            return;
        }

        count++;
        UserData.SetInt("WallClickCount", count);

        GameManager.gameManager.UseItem(lostItem: false);
        UserData.SetFlag("UseItemDriver", true);
        Sound.PlaySE("mono_in");

        ChangeImagesByFlag();
    }

    private void UseItemIronRod()
    {
        // Only item 8, the rod granted in the pipe view, fits the red hole, and using it consumes
        // it.
        if (UserData.selectedItem != 8)
        {
            return;
        }

        GameManager.gameManager.UseItem(lostItem: true);
        UserData.SetFlag("UseItemIronRod", true);
        Sound.PlaySE("mono_in");

        ChangeImagesByFlag();
    }

    private void AnswerSet()
    {
        // The saved answers are seeded with the starting steps only once, so later visits keep the
        // player's dial positions.
        if (UserData.GetFlag("AnswerSet") == false)
        {
            for (int i = 1; i <= 3; i++)
            {
                UserData.SetBomQuestAnswer(i, answer[i]);
            }
            UserData.SetFlag("AnswerSet", true);
        }

        // Each dial is restored instantly from its saved step by setting eulerAngles directly
        // rather than tweening, so reopening shows no motion.
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            answer[i] = UserData.GetBomQuestAnswer(i);
            roomGO["RodMove_" + i].transform.eulerAngles = new Vector3(0, 0, rodRotate[answer[i]]);
        }
    }

    private void Reset()
    {
        answer = new int[] { 0, 1, 3, 5 };
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            UserData.SetBomQuestAnswer(i, answer[i]);
            roomGO["RodMove_" + i].transform.DORotate(new Vector3(0, 0, rodRotate[answer[i]]), 0.5f);
        }

        isEpual = true;
    }

    private void OnClickPanel(int buttonNumber)
    {
        // Steps advance from 1 to 8 and wrap. A dial at 8 goes back to 1 (0 degrees), and one at 3
        // goes to 4 (-135 degrees).
        if (UserData.GetBomQuestAnswer(buttonNumber) < 8)
        {
            answer[buttonNumber]++;
            UserData.SetBomQuestAnswer(buttonNumber, answer[buttonNumber]);
        }
        else
        {
            answer[buttonNumber] = 1;
            UserData.SetBomQuestAnswer(buttonNumber, answer[buttonNumber]);
        }

        Sound.PlaySE("pyoko");
        // Tweens over half a second to the angle for the newly saved step.
        roomGO["RodMove_" + buttonNumber].transform.DORotate(new Vector3(0, 0, rodRotate[UserData.GetBomQuestAnswer(buttonNumber)]), 0.5f);
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R3BomQuestClear"))
        {
            return;
        }

        // Index 0 is compared too, but both arrays hold 0 there. The target is dial 1 at step 5,
        // dial 2 at step 1 and dial 3 at step 3.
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
            GameManager.gameManager.ShowTapText("R3BomQuestFailure");
            // Failure turns the dials, and their saved answers, back to the starting steps.
            Reset();
        }
        else
        {
            // The flag is set before the message so both the OK handler and this method treat the
            // puzzle as done from now on.
            UserData.SetFlag("R3BomQuestClear", true);
            GameManager.gameManager.ShowTapText("R3BomQuestClear");
        }

    }
}
