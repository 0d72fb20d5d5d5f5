/*
 * Forwards pointer input on this UI element to the white ball. While it isn't the robot's turn,
 * drag deltas rotate the stick, and IsDragEnd records whether a drag is in progress.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Playing_Controller : MonoBehaviour, IPointerClickHandler, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public static Playing_Controller Inst;

    Vector2 TouchStart;
    private float lastX, lastY;
    private float currentX, currentY;

    internal bool IsDragEnd = true;
    void Start()
    {
        Inst = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerClick(PointerEventData data)
    {
        if (!WhiteBall.Inst.isRobotTurn)
        {
            TouchStart = data.position;
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        currentX = data.position.x;
        currentY = data.position.y;
    }

    public void OnDrag(PointerEventData data)
    {
        if (!WhiteBall.Inst.isRobotTurn)
        {
            // The delta is the pointer movement since the previous drag event, so the stick
            // rotates in small steps.
            WhiteBall.Inst.OnRotateStick(data.delta.x, data.delta.y);
            IsDragEnd=false;

        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        IsDragEnd=true;
    }

}
