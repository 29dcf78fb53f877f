/*
 * Close-up of the bowl with only a close button: it marks a detail view as open, collects its
 * child objects by name and hides the footer arrows; its flag update is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailBowlController : LayoutController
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

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }

}
