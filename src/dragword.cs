/*
 * Lets a word piece be dragged with the mouse and snaps it back to where the drag began when
 * released.
 */
using UnityEngine;

public class dragword : MonoBehaviour
{
    Vector3 _startPosition;
    Transform triggeredPosition;
    Coroutine _retrunToStart;
    public string whatWord;
    Vector3 offset;
    Vector3 screenPoint;
    public  Vector3 startPosition;
    private float returnSpeed = 1.3f;

    public void OnMouseDown()
    {
        // startPosition is public so detectDragWord can send a wrong piece back there.
        startPosition = gameObject.transform.position;
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    public void OnMouseDrag()
    {
        // The cursor is mapped into world space at the screen depth the piece had when pressed.
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) ;
        transform.position = cursorPosition;
    }

    public void OnMouseUp()
    {
        gameObject.transform.position = startPosition;
    }
}
