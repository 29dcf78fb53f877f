/*
 * Sets up the room with the fence door, paper, key and bowl, and on non-Japanese languages swaps
 * the game-over image for one from an overseas atlas. Navigation arrows appear only after the
 * tutorial flag is set, either at activation or later through Update. The key (item 7) opens the
 * fence door with a one-second slide and reveals a collider leading to room 5. Selecting item 5 or
 * 6 on the bowl stops the music, starts the bowl animation and sets the arrow mode to N.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Room2Controller : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    AtlasSprite atlasSprite;

    /// <summary>
    /// Guards Update so the arrows are set only once after the tutorial ends.
    /// </summary>
    bool showArrow = false;

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        if (Initializer.language != "Japanese")
        {
            // The atlas is created only here, so SetImageOverseas must run after this line.
            atlasSprite = new AtlasSprite("Images/Overseas/Title_Texture_Overseas");
            SetImageOverseas();
        }

        if (UserData.GetFlag("TutorialFinish"))
        {
            GameManager.gameManager.SetArrow("LR");
        }

        ClickEvent.SetOnClickEvent(
            obj: roomGO["DoorOpenCollider"],
            action: () =>
            {
                UserData.nowRoomNumber = 5;
                GameManager.gameManager.ChangeRoom(UserData.nowRoomNumber);
                // DoorOpen, called after the room change, returns early unless item 7 is selected.
                DoorOpen();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Paper"],
            action: () =>
            {
                GetItemPaper();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Key"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("Key");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["FenceDoorClose"],
            action: () =>
            {
                DoorOpen();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Bowl1"],
            action: () =>
            {
                UseItemOnClickBowl();
            },
            canSound: true,
            delay: 0
        );

        ChangeImagesByFlag();

        yield return null;
    }

    private void Update()
    {
        // Catches the tutorial finishing while this room is already active.
        if (UserData.GetFlag("TutorialFinish") && showArrow == false)
        {
            GameManager.gameManager.SetArrow("LR");
            showArrow = true;
            return;
        }
    }

    private void SetImageOverseas()
    {
        roomGO["GameOverImage"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("GameOverImage");
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("GetItemPaper"))
        {
            roomGO["Paper"].SetActive(false);
        }

        if (UserData.GetFlag("GetItemKey"))
        {
            roomGO["Key"].SetActive(false);
        }

        if (UserData.GetFlag("DoorOpen"))
        {
            // Snaps the door straight to the open x of 230 instead of replaying the slide,
            // matching where DoorOpen's tween ends.
            roomGO["FenceDoorClose"].transform.localPosition = new Vector3(230, roomGO["FenceDoorClose"].transform.localPosition.y, roomGO["FenceDoorClose"].transform.localPosition.z);
            roomGO["DoorOpenCollider"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickBowl"))
        {
            roomGO["Bowl1"].SetActive(false);
            roomGO["Bowl2"].SetActive(true);
        }

        if (UserData.GetFlag("UseItemDriver_HoleClose"))
        {
            roomGO["HoleClose"].SetActive(false);
            roomGO["HoleOpen1"].SetActive(true);
        }
    }

    public void GetItemPaper()
    {
        if (!GameManager.gameManager.GetItem(1)) return;

        UserData.SetFlag("GetItemPaper", true);

        GameManager.gameManager.ShowTapText("GetItemPaper");
        ChangeImagesByFlag();
    }

    public void DoorOpen()
    {
        if (UserData.selectedItem != 7)
        {
            return;
        }

        // Opening the door consumes the key.
        GameManager.gameManager.UseItem(true);

        GameManager.gameManager.ShowTapText("OnlySEJail");

        Transform doorClose = roomGO["FenceDoorClose"].transform;

        // Slides along x only, keeping the current y and z, over one second.
        doorClose.DOLocalMove(new Vector3(230, doorClose.localPosition.y, doorClose.localPosition.z), 1);
        roomGO["DoorOpenCollider"].SetActive(true);

        UserData.SetFlag("DoorOpen", true);
    }

    public void UseItemOnClickBowl()
    {
        // Only items 5 and 6 get a reaction; any other selection is ignored.
        if (UserData.selectedItem == 5 || UserData.selectedItem == 6)
        {
            Sound.StopBGM(0.5f);

            roomGO["BowlAnimation"].SetActive(true);

            GameManager.gameManager.SetArrow("N");
        }
    }
}
