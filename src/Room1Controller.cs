/*
 * Sets up the room holding the toilet, handrail and sink, routing taps to their detail views and
 * showing left and right arrows. Each time the room becomes active, ChangeImagesByFlag mirrors
 * progress flags set in those detail views: the opened sink door, the removed tape, the taken
 * driver and pipe, and the opened hole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Room1Controller : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        GameManager.gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Toilet"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Toilet");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Handrail1"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Handrail");
            },
            canSound: true,
            delay: 0
        );

        // Both handrail images open the same detail, so it stays reachable after the pipe is taken
        // and Handrail2 replaces Handrail1.
        ClickEvent.SetOnClickEvent(
            obj: roomGO["Handrail2"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Handrail");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Sink"],
            action: () =>
            {
                // The sink close-up is reachable only after the sink door puzzle is solved; before
                // that, taps do nothing.
                if (UserData.GetFlag("R2SinkQuestClear") == false)
                {
                    return;
                }
                GameManager.gameManager.ShowDetail("Sink");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["SinkDoorPanel"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("SinkQuest");
            },
            canSound: true,
            delay: 0
        );

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("R2SinkQuestClear"))
        {
            roomGO["SinkDoorCloseObject"].SetActive(false);
            roomGO["SinkDoorOpenObject"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickTape"))
        {
            roomGO["SinkPipe1"].SetActive(false);
            roomGO["SinkPipe2"].SetActive(true);
            // The driver is shown once the tape is gone, then hidden again by the next check if it
            // was already taken.
            roomGO["Driver"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemDriver"))
        {
            roomGO["Driver"].SetActive(false);
        }

        if (UserData.GetFlag("GetItemPipe"))
        {
            roomGO["Handrail1"].SetActive(false);
            roomGO["Handrail2"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickHole"))
        {
            roomGO["SinkHoleClose"].SetActive(false);
            roomGO["SinkHoleOpen"].SetActive(true);
        }
    }
}
