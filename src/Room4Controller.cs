/*
 * Room with a bed and a plate: tapping the bed opens the Bed close-up, tapping the plate area
 * opens BedFoot, left and right footer arrows are shown, and the plate is hidden once OnClickPlate
 * was set in the BedFoot close-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room4Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        //フッター矢印
        GameManager.gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(roomGO["Bed"], () =>
        {
            GameManager.gameManager.ShowDetail("Bed");
        });

        ClickEvent.SetOnClickEvent(roomGO["PlateClickObject"], () =>
        {
            GameManager.gameManager.ShowDetail("BedFoot");
        });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("OnClickPlate"))
        {
            roomGO["Plate"].SetActive(false);
        }
    }
}
