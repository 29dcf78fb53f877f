/*
 * Close-up of the bed's foot where two screws hold a plate. With item 3 selected, tapping either
 * screw records both as removed; after that, tapping the plate removes it. Each step is saved as a
 * flag and ChangeImagesByFlag reapplies them on every open and after each action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailBedFootController : LayoutController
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

        ClickEvent.SetOnClickEvent(roomGO["ScrewLeft"], () =>
        {
            UseItemDriver_Plate();
        });

        ClickEvent.SetOnClickEvent(roomGO["ScrewRight"], () =>
        {
            UseItemDriver_Plate();
        });

        ClickEvent.SetOnClickEvent(roomGO["Plate"], () =>
        {
            OnClickPlate();
        });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemDriver_Plate"))
        {
            roomGO["ScrewLeft"].SetActive(false);
            roomGO["ScrewRight"].SetActive(false);
        }

        if (UserData.GetFlag("OnClickPlate"))
        {
            roomGO["Plate"].SetActive(false);
        }
    }

    private void UseItemDriver_Plate()
    {
        // Both screws share this handler, so a single tap with item 3 hides both; any other
        // selection does nothing.
        if (UserData.selectedItem != 3)
        {
            return;
        }

        GameManager.gameManager.UseItem(false);
        UserData.SetFlag("UseItemDriver_Plate", true);

        GameManager.gameManager.ShowTapText("OnlySEMonoIn");

        ChangeImagesByFlag();
    }

    private void OnClickPlate()
    {
        // The plate cannot be removed before the screws; Room4Controller reads the same
        // OnClickPlate flag to hide its own plate.
        if (!UserData.GetFlag("UseItemDriver_Plate"))
        {
            return;
        }
        
        UserData.SetFlag("OnClickPlate", true);

        ChangeImagesByFlag();
    }
}
