/*
 * Shows the key close-up and decides what a tap on the key does, based on the selected inventory
 * item. Only item 6 retrieves the key, as item 7, after which the key stays hidden on every later
 * opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailKeyController : LayoutController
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
            obj: roomGO["Key"],
            action: () =>
            {
                GetItemKey();
            },
            canSound: true,
            delay: 0
        );

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("GetItemKey"))
        {
            roomGO["Key"].SetActive(false);
        }
    }

    public void GetItemKey()
    {
        // Item 5, the pipe from the handrail view, only produces a message here.
        if (UserData.selectedItem == 5)
        {
            GameManager.gameManager.ShowTapText("UseItemPipe_Key");
        }
        else if (UserData.selectedItem == 6)
        {
            // If the item can't be added, nothing is recorded and the key stays visible.
            if (!GameManager.gameManager.GetItem(7)) return;

            UserData.SetFlag("GetItemKey", true);

            GameManager.gameManager.ShowTapText("GetItemKey");

            ChangeImagesByFlag();
        }
        else
        {
            GameManager.gameManager.ShowTapText("OnClickKey");
        }
    }
}
