/*
 * Room whose boss-related objects appear once ShowBossAnimation is set: the boss cat, Fukidashi
 * and a manhole become visible, and the box moves to x 290. Tapping the manhole swaps it for
 * Hole2, which leads to room 9, and the board opens its close-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room8Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    private AtlasSprite atlasSprite;

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        // Languages other than Japanese replace the Fukidashi sprite from an overseas atlas.
        if (Initializer.language != "Japanese")
        {
            atlasSprite = new AtlasSprite("Images/Overseas/Manga2_Texture_Overseas");
            SetImageOverseas();
        }

        //フッター矢印
        GameManager.gameManager.SetArrow("L");

        ClickEvent.SetOnClickEvent(roomGO["Hole2"], () =>
        {
            UserData.nowRoomNumber = 9;
            GameManager.gameManager.ChangeRoom(UserData.nowRoomNumber);
        });

        ClickEvent.SetOnClickEvent(roomGO["Board"], () =>
        {
            GameManager.gameManager.ShowDetail("Board");
        });

        ClickEvent.SetOnClickEvent(roomGO["Hole1"], () =>
        {
            OnClickManHole();
        });

        ChangeImagesByFlag();
        yield return null;
    }

    private void SetImageOverseas()
    {
        roomGO["Fukidashi"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room8_Fukidashi");
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("ShowBossAnimation"))
        {
            roomGO["BossCatObject"].SetActive(true);
            roomGO["Fukidashi"].SetActive(true);
            roomGO["Hole1"].SetActive(true);
            roomGO["Box"].transform.localPosition = new Vector3(290, roomGO["Box"].transform.localPosition.y, roomGO["Box"].transform.localPosition.z);
        }

        // Checked after the boss block, which activates Hole1, so an opened manhole keeps Hole1
        // hidden and Hole2 shown.
        if (UserData.GetFlag("OnClickManHole"))
        {
            roomGO["Hole1"].SetActive(false);
            roomGO["Hole2"].SetActive(true);
        }
    }

    private void OnClickManHole()
    {
        UserData.SetFlag("OnClickManHole", true);
        ChangeImagesByFlag();
    }
}
