/*
 * VideoRewardManager sets QMovePlayer's IsVideoBtnClick flag on pointer down and clears it on
 * pointer up, so presses on its UI element are not read as jumps. The player is fetched through
 * QGameManager in Start. Qcamera has empty Start and Update methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HopIn;

public class Qcamera : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}

    /// <summary>
    /// Панель - для video Msg
    /// </summary>
    public class VideoRewardManager : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
    {

    private QGameManager gameManager;
    public QMovePlayer player;

    void Start()
    {
        this.gameManager = QGameManager.instance;
        player = gameManager.Player.GetComponent<QMovePlayer>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        player.UpdateIsVideoRewardTrue();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        player.UpdateIsVideoRewardFalse();
    }
}
