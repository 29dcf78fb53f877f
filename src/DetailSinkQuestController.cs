/*
 * Runs the sink-door lamp-counting puzzle. Three panels each light a row of up to five lamps in
 * green, red or blue, and ButtonOk checks the counts. The counts live only in the answer array and
 * are cleared, with all lamps turned off, on every opening and after a wrong answer. Once
 * R2SinkQuestClear is set, the panels stop responding and ButtonOk opens the sink detail instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailSinkQuestController : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// Slot 0 stays 0; slots 1 to 3 hold the lit-lamp counts for the green, red and blue panels.
    /// </summary>
    private int[] answer = new int[4];
    /// <summary>
    /// Solved with green at 5, red at 3 and blue at 4.
    /// </summary>
    private int[] correctAnswer = { 0, 5, 3, 4 };
    private int lanpNumber = 5;
    /// <summary>
    /// Entry 0 is empty so that panel numbers 1 to 3 index the color names directly.
    /// </summary>
    private string[] color = { "", "Green", "Red", "Blue" };

    private bool isEpual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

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

        for (int i = 1; i <= 3; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(
                obj: roomGO["Button_" + i],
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
                AnswerCheck();
            },
            canSound: false,
            delay: 0
        );

        Reset();

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }

    private void Reset()
    {
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            answer[i] = 0;
        }

        for (int i = 1; i <= lanpNumber; i++)
        {
            roomGO["GreenLanp_" + i].SetActive(false);
            roomGO["RedLanp_" + i].SetActive(false);
            roomGO["BlueLanp_" + i].SetActive(false);
        }

        isEpual = true;
    }

    private void OnClickPanel(int panelNumber)
    {
        if (UserData.GetFlag("R2SinkQuestClear"))
        {
            return;
        }

        Sound.PlaySE("pyoko");

        // A panel below 5 lights its next lamp: red at 2 goes to 3 and shows RedLanp_3. At 5, the
        // next tap clears the row back to 0.
        if (answer[panelNumber] < lanpNumber)
        {
            answer[panelNumber]++;
            roomGO[color[panelNumber] + "Lanp_" + answer[panelNumber]].SetActive(true);
        }
        else
        {
            answer[panelNumber] = 0;
            for (int i = 1; i <= lanpNumber; i++)
            {
                roomGO[color[panelNumber] + "Lanp_" + i].SetActive(false);
            }
        }
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R2SinkQuestClear"))
        {
            // After the puzzle is solved, OK leads to the sink view instead of checking again.
            GameManager.gameManager.ShowDetail("Sink");
            return;
        }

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
            GameManager.gameManager.ShowTapText("R2SinkQuestFailure");
            // A wrong answer turns every lamp off and zeroes all counts.
            Reset();
        }
        else
        {
            GameManager.gameManager.ShowTapText("R2SinkQuestClear");
            UserData.SetFlag("R2SinkQuestClear", true);
            ChangeImagesByFlag();
        }
    }
}
