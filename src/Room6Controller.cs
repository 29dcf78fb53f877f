/*
 * Room with a box that slides between three slots and three pipes. Each tap moves the box to the
 * next slot and saves the slot index with UserData.SetBoxPos; each pipe opens its close-up only
 * when the saved index matches that pipe.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Room6Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    private int clickCount = 0;
    /// <summary>
    /// Local x for each box index: 0 is the centre, 1 is +210 and 2 is -210.
    /// </summary>
    private float[] boxPosition = { 0, 210, -210 };
    private Transform boxTF;

    public override IEnumerator OnActiveLayout()
    {
        UserData.SetFlag("VisitRoom6", true);

        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        //フッター矢印
        GameManager.gameManager.SetArrow("R");

        ClickEvent.SetOnClickEvent(roomGO["Box"], () =>
        {
            OnClickBox();
        });

        ClickEvent.SetOnClickEvent(roomGO["PipeLeft"], () =>
        {
            // Index 2 is the -210 slot; the centre and right pipes below require indexes 0 and 1
            // in the same way.
            if(UserData.GetBoxPos() != 2)
            {
                return;
            }

            GameManager.gameManager.ShowDetail("PipingLeft");
        });

        ClickEvent.SetOnClickEvent(roomGO["PipeCenter"], () =>
        {
            if (UserData.GetBoxPos() != 0)
            {
                return;
            }

            GameManager.gameManager.ShowDetail("PipingCenter");
        });

        ClickEvent.SetOnClickEvent(roomGO["PipeRight"], () =>
        {
            if (UserData.GetBoxPos() != 1)
            {
                return;
            }

            GameManager.gameManager.ShowDetail("PipingRight");
        });

        boxTF = roomGO["Box"].transform;
        // Starting from the saved index lets the next tap continue the cycle instead of restarting
        // at 0.
        clickCount = UserData.GetBoxPos();

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        // Places the box at the saved slot with no animation; only taps tween it.
        boxTF.localPosition = new Vector3(boxPosition[UserData.GetBoxPos()], boxTF.localPosition.y, boxTF.localPosition.z);

        if (UserData.GetFlag("UseItemValve"))
        {
            roomGO["Valve"].SetActive(true);
        }
    }

    private void OnClickBox()
    {
        // Cycles 0, 1, 2, 0: from 2 the next tap returns to 0.
        if (clickCount < 2)
        {
            clickCount++;
        }
        else
        {
            clickCount = 0;
        }

        UserData.SetBoxPos(clickCount);

        Sound.PlaySE("pyoko");
        boxTF.DOLocalMove(new Vector3(boxPosition[clickCount], boxTF.localPosition.y, boxTF.localPosition.z), 0.5f);
    }
}
