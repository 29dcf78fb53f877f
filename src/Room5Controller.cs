/*
 * Room with a fence, holes and a bowl. The fence moves to room 2, the hint text opens the Fence
 * close-up, and either hole image opens the Hole close-up. Tapping the first bowl stops the BGM
 * and fades in a two-sprite overlay; tapping the overlay fades it out and swaps the bowl image,
 * then a delayed call hides the overlay and restarts the BGM.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Room5Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    private AtlasSprite atlasSprite;

    private SpriteRenderer bowlAnimSR, bowlTextSR;

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        // Languages other than Japanese load an overseas atlas and replace the overlay's text
        // sprite.
        if (Initializer.language != "Japanese")
        {
            atlasSprite = new AtlasSprite("Images/Overseas/Title_Texture_Overseas");
            SetImageOverseas();
        }

        //フッター矢印
        GameManager.gameManager.SetArrow("N");

        ClickEvent.SetOnClickEvent(roomGO["Fence"], () =>
        {
            UserData.nowRoomNumber = 2;
            GameManager.gameManager.ChangeRoom(UserData.nowRoomNumber);
        });

        ClickEvent.SetOnClickEvent(roomGO["HintText"], () =>
        {
            GameManager.gameManager.ShowDetail("Fence");
        });

        ClickEvent.SetOnClickEvent(roomGO["Hole1"], () =>
        {
            GameManager.gameManager.ShowDetail("Hole");
        });

        ClickEvent.SetOnClickEvent(roomGO["Hole2"], () =>
        {
            GameManager.gameManager.ShowDetail("Hole");
        });

        ClickEvent.SetOnClickEvent(roomGO["Bowl2"], () =>
        {
            GameManager.gameManager.ShowDetail("Bowl");
        });

        ClickEvent.SetOnClickEvent(roomGO["Bowl1"], () =>
        {
            OnClickBowl();
        });

        ClickEvent.SetOnClickEvent(roomGO["BowlAnim"], () =>
        {
            OnClickBowlAnim();
        });

        ChangeImagesByFlag();

        yield return null;
    }

    private void SetImageOverseas()
    {
        roomGO["BowlAnimText"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("BowlAnimText");
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("OnClickBowl"))
        {
            roomGO["Bowl1"].SetActive(false);
            roomGO["Bowl2"].SetActive(true);
        }

        // Hole2 replaces Hole1 once the cover was opened with item 3 in the Hole close-up.
        if (UserData.GetFlag("UseItemDriver_HoleClose"))
        {
            roomGO["Hole1"].SetActive(false);
            roomGO["Hole2"].SetActive(true);
        }
    }

    private void OnClickBowl()
    {
        Sound.StopBGM(0.5f);
        Sound.PlaySE("Katudon");

        UserData.SetFlag("OnClickBowl", true);
        roomGO["BowlAnim"].SetActive(true);
        // The renderers are cached here because OnClickBowlAnim fades the same two back out.
        bowlAnimSR = roomGO["BowlAnim"].GetComponent<SpriteRenderer>();
        bowlTextSR = roomGO["BowlAnimText"].GetComponent<SpriteRenderer>();

        bowlAnimSR.DOFade(1, 1);
        bowlTextSR.DOFade(1, 1);
    }

    private void OnClickBowlAnim()
    {
        bowlAnimSR.DOFade(0, 1);
        bowlTextSR.DOFade(0, 1);

        // Bowl2 replaces Bowl1 only now, while the overlay is still fading out over it.
        ChangeImagesByFlag();
        // The 1.2 second delay lets the 1 second fades finish before the overlay is deactivated
        // and the game BGM resumes.
        Invoke("FadeAfter", 1.2f);
    }

    private void FadeAfter()
    {
        roomGO["BowlAnim"].SetActive(false);
        Sound.PlayBGM("game");
    }
}
