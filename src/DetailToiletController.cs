/*
 * Shows the toilet close-up with only the close button wired. ChangeImagesByFlag changes nothing,
 * so the view looks the same on every opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetailToiletController : LayoutController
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

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }
}
