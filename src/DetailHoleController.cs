/*
 * Close-up of a hole worked in three stages: item 3 opens the cover, up to four taps dig the soil,
 * and the fourth reveals a screw picked up as item 10. Progress lives in UserData flags and the
 * OnClickSoilCount integer, and ChangeImagesByFlag rebuilds the visible state from them on every
 * open and after each action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailHoleController : LayoutController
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

        ClickEvent.SetOnClickEvent(roomGO["HoleClose"], () =>
        {
            UseItemDriver_HoleClose();
        });

        ClickEvent.SetOnClickEvent(roomGO["Soil"], () =>
        {
            OnClickSoil();
        });

        ClickEvent.SetOnClickEvent(roomGO["Screw"], () =>
        {
            GetItemScrew();
        });

        ChangeImagesByFlag();

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemDriver_HoleClose"))
        {
            roomGO["HoleClose"].SetActive(false);
            roomGO["HoleOpenObject"].SetActive(true);
        }

        // Count 4 turns on only Soil4 and the screw; for counts 1 to 3 the loop turns on Soil1
        // through that number, so a count of 2 shows Soil1 and Soil2. Count 0 shows none.
        if (UserData.GetInt("OnClickSoilCount") == 4)
        {
            roomGO["Soil4"].SetActive(true);
            roomGO["Screw"].SetActive(true);
        }
        else if (UserData.GetInt("OnClickSoilCount") != 0)
        {
            for (int i = 1; i <=  UserData.GetInt("OnClickSoilCount"); i++)
            {
                roomGO["Soil" + i].SetActive(true);
            }           
        }

        // Checked after the soil block, which reactivates the screw at count 4, so a screw already
        // taken stays hidden.
        if (UserData.GetFlag("GetItemScrew"))
        {
            roomGO["Screw"].SetActive(false);
        }
    }

    private void UseItemDriver_HoleClose()
    {
        if (UserData.selectedItem != 3)
        {
            return;
        }

        GameManager.gameManager.UseItem(false);
        UserData.SetFlag("UseItemDriver_HoleClose", true);

        ChangeImagesByFlag();
    }

    private void OnClickSoil()
    {
        UserData.SetFlag("OnClickSoil", true);
        int count = UserData.GetInt("OnClickSoilCount");

        // Digging stops at four: later taps play no sound and leave the count at 4.
        if (count == 4)
        {
            return;
        }

        Sound.PlaySE("Dig_in");
        count++;

        UserData.SetInt("OnClickSoilCount", count);

        ChangeImagesByFlag();
    }

    public void GetItemScrew()
    {
        // Only a successful GetItem(10) marks the screw as taken.
        if (!GameManager.gameManager.GetItem(10)) return;
        UserData.SetFlag("GetItemScrew", true);

        GameManager.gameManager.ShowTapText("GetItemScrew");

        ChangeImagesByFlag();
    }

}
