/*
 * Shows the sink close-up. Tapping the tape reveals a driver that can be taken as item 3, and
 * either state of the hole leads to the pipe detail. Flags set here and in the pipe view decide
 * which objects ChangeImagesByFlag shows, so the view matches earlier progress each time it opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailSinkController : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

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

        // Both hole images open the same pipe view, so the pipe stays reachable whether or not the
        // hole has been opened.
        ClickEvent.SetOnClickEvent(
            obj: roomGO["HoleClose"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Pipe");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["HoleOpen"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Pipe");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Tape"],
            action: () =>
            {
                OnClickTape();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Driver"],
            action: () =>
            {
                GetItemDriver();
            },
            canSound: true,
            delay: 0
        );

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        // The driver appears only once the tape is removed, and the next check hides it again if
        // it was already taken, so the order of these checks matters.
        if (UserData.GetFlag("OnClickTape"))
        {
            roomGO["Tape"].SetActive(false);
            roomGO["Driver"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemDriver"))
        {
            roomGO["Driver"].SetActive(false);
        }

        if (UserData.GetFlag("OnClickHole"))
        {
            roomGO["HoleClose"].SetActive(false);
            roomGO["HoleOpen"].SetActive(true);
        }
    }

    private void OnClickTape()
    {
        // Tapping the tape needs no item; repeat taps just replay the sound and set the same flag.
        UserData.SetFlag("OnClickTape", true);

        Sound.PlaySE("Metal");

        ChangeImagesByFlag();
    }

    public void GetItemDriver()
    {
        if (!GameManager.gameManager.GetItem(3)) return;

        UserData.SetFlag("GetItemDriver", true);

        GameManager.gameManager.ShowTapText("GetItemDriver");

        ChangeImagesByFlag();
    }
}
