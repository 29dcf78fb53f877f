/*
 * Close-up of the central pipe: using item 9 on the hole places the valve, and tapping the valve
 * turns it once to -270 degrees. The UseItemValve and OnClickValve flags record both steps;
 * Room6Controller reads the first to show the valve, and Room7Controller reads the second to hide
 * the water.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailPipingCenterController : LayoutController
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

        ClickEvent.SetOnClickEvent(roomGO["Hole"], () =>
        {
            UseItemValve();
        });

        ClickEvent.SetOnClickEvent(roomGO["Valve"], () =>
        {
            OnClickValve();
        });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemValve"))
        {
            roomGO["Hole"].SetActive(false);
            roomGO["Valve"].SetActive(true);
        }

        // A turned valve keeps its angle when the close-up opens again.
        if (UserData.GetFlag("OnClickValve"))
        {
            roomGO["Valve"].transform.eulerAngles = new Vector3(0, 0, -270);
        }
    }

    private void UseItemValve()
    {
        // Any selection other than item 9 leaves the hole unchanged.
        if (UserData.selectedItem != 9)
        {
            return;
        }

        GameManager.gameManager.UseItem(true);
        UserData.SetFlag("UseItemValve", true);

        ChangeImagesByFlag();
    }

    private void OnClickValve()
    {
        // The flag makes the turn one-time; it is set as the tween starts, so a second tap during
        // the 0.5 second rotation is ignored.
        if (UserData.GetFlag("OnClickValve"))
        {
            return;
        }

        // FastBeyond360 makes the tween rotate the full 270 degrees rather than the shorter
        // 90-degree way round.
        roomGO["Valve"].transform.DORotate(new Vector3(0, 0, -270), 0.5f, RotateMode.FastBeyond360);
        UserData.SetFlag("OnClickValve", true);
    }
}
