/*
 * Sets up the room with the wall puzzle, the wood rod, the cat and the hole. The hole objects lead
 * to room 6, and the wall opens the bomb puzzle detail. The first activation after the bomb puzzle
 * is solved plays the Bomb animation on HoleObject once and records ShowBombAnimation. Later
 * activations skip the animation and show the cat gone, with the hole image in place of
 * HoleObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Room3Controller : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        GameManager.gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(
            obj: roomGO["Hole"],
            action: () =>
            {
                UserData.nowRoomNumber = 6;
                GameManager.gameManager.ChangeRoom(UserData.nowRoomNumber);
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["HoleImage"],
            action: () =>
            {
                UserData.nowRoomNumber = 6;
                GameManager.gameManager.ChangeRoom(UserData.nowRoomNumber);
            },
            canSound: true,
            delay: 0
        );

        // Both wall images open the bomb puzzle, so it is reachable both before and after the five
        // driver clicks open the wall.
        ClickEvent.SetOnClickEvent(
            obj: roomGO["WallQuest1"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("BomQuest");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["WallQuest2"],
            action: () =>
            {
                GameManager.gameManager.ShowDetail("BomQuest");
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["WoodRod"],
            action: () =>
            {
                GetItemWoodBoard();
            },
            canSound: true,
            delay: 0
        );

        ClickEvent.SetOnClickEvent(
            obj: roomGO["WhiteCat"],
            action: () =>
            {
                GameManager.gameManager.ShowTapText("OnClickWhiteCat");
            },
            canSound: true,
            delay: 0
        );

        // Runs before the trigger, so HoleObject is already active when the animation starts.
        ChangeImagesByFlag();

        if (UserData.GetFlag("R3BomQuestClear") && UserData.GetFlag("ShowBombAnimation") == false)
        {
            Animator animator = roomGO["HoleObject"].GetComponent<Animator>();
            animator.SetTrigger("Bomb");
            // Recording the flag right away keeps the animation from replaying on later visits.
            UserData.SetFlag("ShowBombAnimation", true);
        }

        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("GetItemWoodBoard"))
        {
            roomGO["WoodRod"].SetActive(false);
        }

        if (UserData.GetInt("WallClickCount") == 5)
        {
            roomGO["WallQuest1"].SetActive(false);
            roomGO["WallQuest2"].SetActive(true);
        }

        if (UserData.GetFlag("R3BomQuestClear"))
        {
            roomGO["HoleObject"].SetActive(true);
        }

        // Checked after the quest-clear case so that it overrides it, hiding HoleObject once the
        // animation has been recorded as shown.
        if (UserData.GetFlag("ShowBombAnimation"))
        {
            roomGO["HoleObject"].SetActive(false);
            roomGO["WhiteCat"].SetActive(false);
            roomGO["HoleImage"].SetActive(true);
        }
    }
    public void GetItemWoodBoard()
    {
        // The rod is item 2, and it stays in place if it can't be added.
        if (!GameManager.gameManager.GetItem(2)) return;

        UserData.SetFlag("GetItemWoodBoard", true);

        GameManager.gameManager.ShowTapText("GetItemWoodBoard");

        ChangeImagesByFlag();
    }
}
