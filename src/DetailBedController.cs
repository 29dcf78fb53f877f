/*
 * Close-up of the bed: each time it opens it collects its child objects by name, hides the footer
 * arrows, wires the close button and the hook, and hides the hook once it has been taken.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailBedController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        //フッター矢印
        GameManager.gameManager.SetArrow(string.Empty);

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            GameManager.gameManager.HideDetail();
        }, false);

        ClickEvent.SetOnClickEvent(roomGO["Hook"], () =>
        {
            GetItemHook();
        });

        // Reapplies the saved hook flag on every open so a taken hook stays hidden.
        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("GetItemHook"))
        {
            roomGO["Hook"].SetActive(false);
        }
    }

    public void GetItemHook()
    {
        // If GetItem(4) fails the flag stays unset, so the hook remains visible and can be tapped
        // again.
        if (!GameManager.gameManager.GetItem(4)) return;
        UserData.SetFlag("GetItemHook", true);

        GameManager.gameManager.ShowTapText("GetItemHook");

        ChangeImagesByFlag();
    }
}
