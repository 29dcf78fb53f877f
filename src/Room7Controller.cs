/*
 * Room with the boss cat, prison pieces, the switch board and water. On opening it may start one
 * of two boss animations chosen from saved flags. ChangeImagesByFlag shows the board open after
 * the puzzle, hides the water once the valve was turned, and after the boss animation has ended
 * moves the prison pieces up and hides the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room7Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    private AtlasSprite atlasSprite;

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        if (Initializer.language != "Japanese")
        {
            atlasSprite = new AtlasSprite("Images/Overseas/Title_Texture_Overseas");
            SetImageOverseas();
        }

        //フッター矢印
        GameManager.gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(roomGO["SwitchBoardClose"], () =>
        {
            GameManager.gameManager.ShowDetail("SwitchBoard");
        });

        ClickEvent.SetOnClickEvent(roomGO["SwitchBoardOpen"], () =>
        {
            GameManager.gameManager.ShowDetail("SwitchBoard");
        });

        ClickEvent.SetOnClickEvent(roomGO["Body"], () =>
        {
            OnClickBossCat();
        });

        ClickEvent.SetOnClickEvent(roomGO["WhiteCat"], () =>
        {
            GameManager.gameManager.ShowTapText("OnClickWhiteCat");
        });

        ClickEvent.SetOnClickEvent(roomGO["Water"], () =>
        {
            GameManager.gameManager.ShowTapText("OnClickWater");
        });

        // With the valve turned and the switch thrown, BossMove plays once, guarded by
        // ShowBossAnimation, which is saved at once. With the switch but no valve, BossElectrical
        // plays and sets no flag here; BossCatAnimationController.SetGameOver clears OnClickSwitch
        // instead. A turned valve without the switch starts nothing.
        if (UserData.GetFlag("OnClickValve") && UserData.GetFlag("OnClickSwitch") && !UserData.GetFlag("ShowBossAnimation"))
        {
            Animator animator = roomGO["BossAnimation"].GetComponent<Animator>();
            animator.SetTrigger("BossMove");
            UserData.SetFlag("ShowBossAnimation",true);
        }
        else if (!UserData.GetFlag("OnClickValve") && UserData.GetFlag("OnClickSwitch") && !UserData.GetFlag("ShowBossAnimation"))
        {
            Animator animator = roomGO["BossAnimation"].GetComponent<Animator>();
            animator.SetTrigger("BossElectrical");
        }

        ChangeImagesByFlag();
        yield return null;
    }

    /// <summary>
    /// Non-Japanese languages take the game-over image from the overseas atlas.
    /// </summary>
    private void SetImageOverseas()
    {
        roomGO["GameOverImage"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("GameOverImage");
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("R7CordQuestClear"))
        {
            roomGO["SwitchBoardClose"].SetActive(false);
            roomGO["SwitchBoardOpen"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickValve"))
        {
            roomGO["Water"].SetActive(false);
        }

        // ShowBossAnimationEnd is set by BossCatAnimationController.AnimationEnd; both prison
        // pieces move to y 600 and keep their x and z.
        if (UserData.GetFlag("ShowBossAnimationEnd"))
        {
            roomGO["PrisonFront"].transform.localPosition = new Vector3(roomGO["PrisonFront"].transform.localPosition.x, 600, roomGO["PrisonFront"].transform.localPosition.z);
            roomGO["PrisonBack"].transform.localPosition = new Vector3(roomGO["PrisonBack"].transform.localPosition.x, 600, roomGO["PrisonBack"].transform.localPosition.z);
            roomGO["BossCatObject"].SetActive(false);
        }
    }

    private void OnClickBossCat()
    {
        GameManager.gameManager.ShowTapText("OnClickBoss");
    }
}
