/*
 * Drives the pipe close-up as a chain of steps stored in UserData flags. The wrench (item 11)
 * removes both screws, then tapping the hole opens it, after which the iron rod can be taken as
 * item 8. Each action sets a flag and calls ChangeImagesByFlag, which also restores the same state
 * on every reopening. The OnClickHole flag set here is also read by the sink detail and room views
 * to show the hole as opened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailPipeController : LayoutController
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

        ClickEvent.SetOnClickEvent(
            obj: roomGO["ScrewLeft"],
            action: () =>
            {
                UseItemWrench();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["ScrewRight"],
            action: () =>
            {
                UseItemWrench();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["HoleClose"],
            action: () =>
            {
                OnClickHole();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["IronRod"],
            action: () =>
            {
                GetItemIronRod();
            },
            canSound: true,
            delay: 0
        );

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemWrench"))
        {
            roomGO["ScrewLeft"].SetActive(false);
            roomGO["ScrewRight"].SetActive(false);
        }

        if (UserData.GetFlag("OnClickHole"))
        {
            roomGO["HoleCloseObject"].SetActive(false);
            roomGO["HoleOpenObject"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemIronRod"))
        {
            roomGO["IronRod"].SetActive(false);
        }
    }

    private void UseItemWrench()
    {
        // Either screw accepts the wrench, and the wrench is kept rather than consumed.
        if (UserData.selectedItem != 11)
        {
            return;
        }

        GameManager.gameManager.UseItem(false);

        GameManager.gameManager.ShowTapText("OnlySEMonoIn");

        UserData.SetFlag("UseItemWrench", true);

        ChangeImagesByFlag();
    }

    private void OnClickHole()
    {
        // The hole stays shut until the screws have been removed.
        if (UserData.GetFlag("UseItemWrench") == false)
        {
            return;
        }

        UserData.SetFlag("OnClickHole", true);

        ChangeImagesByFlag();
    }

    public void GetItemIronRod()
    {
        // Item 8 is the rod that the bomb puzzle's red hole accepts.
        if (!GameManager.gameManager.GetItem(8)) return;

        UserData.SetFlag("GetItemIronRod", true);

        GameManager.gameManager.ShowTapText("GetItemIronRod");

        ChangeImagesByFlag();
    }
}
