/*
 * Drives one draggable puzzle tile. Init copies the tile's settings and reads its clamp range from
 * LevelControler.currentTable. While a drag is active, FixedUpdate slides the rigidbody along one
 * axis toward the pointer. On release, a snap target is computed and Update moves the tile there,
 * then calls PomeraFun. When the main tile enters a "Finish" trigger lying to its right, input
 * stops, WinFun runs, a coroutine slides the tile for 1.2 seconds, then OnLevelFinished fires and
 * Win2Fun runs.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class TileScript : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool isOdd;
    /// <summary>
    /// True only when the tile's z rotation is exactly zero; it picks the axis the tile slides on
    /// and the axis that snapping rounds.
    /// </summary>
    private bool isHorizontal;
    private bool isMainTile;
    private Vector2 dragStartPos;
    private float minClamp;
    private float maxClamp;
    /// <summary>
    /// The drag flag and doSnap select the movement mode: FixedUpdate reads the drag flag and
    /// Update reads doSnap.
    /// </summary>
    private bool draging = false;
    private Rigidbody2D thisRb;
    private bool doSnap =false;
    private Vector2 snapPosition;
    private Vector2 onFinishPosition;
    /// <summary>
    /// Static, so it is shared by every tile; subscribers hear it after the finish slide ends.
    /// </summary>
    public static event Action OnLevelFinished;

    /// <summary>
    /// Must run before any drag, because the rigidbody reference and the clamp range used by
    /// dragging are only set here.
    /// </summary>
    public void Init(TileInfo tInfo) {
        //setup init variables
        isOdd = tInfo.isOdd;
        isMainTile = tInfo.isMainTile;

        if (isMainTile)
        {
            GetComponent<SpriteRenderer>().color = LevelControler.Instance.mainTileColor;
        }

        //setup start transforms
        transform.position = tInfo.position;
        transform.rotation = tInfo.rotation;
        transform.localScale = Vector3.one;
        thisRb = GetComponent<Rigidbody2D>();
        // This reads eulerAngles, so it must come after the rotation is assigned above.
        isHorizontal = GetTieleRotation();
        GetTileClampPositions();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragStartPos = eventData.position;
        draging = true;
        // Mass stays at Mathf.Epsilon while dragged and is raised to 10000000 on release.
        thisRb.mass = Mathf.Epsilon;
    }

    public void OnDrag(PointerEventData eventData)
    {
            
    }
    private void FixedUpdate()
    {
        if (draging) {
            
            // Reads the pointer from Input.mousePosition each physics step, not from the drag
            // event data.
            MoveThisObject(Input.mousePosition);

        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // A drag that the win has already ended does not snap back.
        if (!draging) return;
        draging = false;
        doSnap = true;

        snapPosition = GetNewSnapPosition();

        // Restores a very large mass once the drag is over.
        thisRb.mass = 10000000f;
        
    }

    void Update()
    {
        if(doSnap)
        {
            MoveObjectToSnapPosition();
        }
    }

    bool GetTieleRotation()
    {
        // eulerAngles reports z in the range 0 to 360, so any turn, for example 90 or 270, makes
        // the tile vertical.
        if(transform.eulerAngles.z > 0 || transform.eulerAngles.z < 0) 
        return false;
        
        return true;
    }
    void GetTileClampPositions()
    {
        // Odd and even tiles use separate clamp ranges from the current table.
        if (isOdd) {
            minClamp = LevelControler.currentTable.oddMinClamp;
            maxClamp = LevelControler.currentTable.oddMaxClamp;
        }
        else {
            minClamp = LevelControler.currentTable.evenMinClamp;
            maxClamp = LevelControler.currentTable.evenMaxClamp;
        }
    }

    void MoveThisObject(Vector2 inputPosition)
    {
        // Pointer movement of 0.1 screen pixels or less from the drag start is ignored.
        if (Vector2.Distance(inputPosition, dragStartPos) > 0.1f)
        {

            if (isHorizontal)
            {
                //slobodno pomereanje po horizontali ------------------------
                thisRb.MovePosition(new Vector2(Mathf.Clamp(LevelControler.mainCamera.ScreenToWorldPoint(inputPosition).x, minClamp, maxClamp), transform.position.y));
                //----------------------------------------------------------
            }
            else
            {

                //slobodno pomeranje po vertikali -------------------------
                thisRb.MovePosition(new Vector2(transform.position.x, Mathf.Clamp(LevelControler.mainCamera.ScreenToWorldPoint(inputPosition).y, minClamp, maxClamp)));
                //---------------------------------------------------------
            }
            


        }
    }

    void MoveObjectToSnapPosition()
    {
       
        // The step is capped at 5 units per frame and is not scaled by deltaTime.
        transform.position = Vector2.MoveTowards(transform.position, snapPosition, 5f);

        // Within 0.1 units the tile is placed exactly, snapping ends, and LevelControler is
        // notified.
        if(Vector2.Distance(transform.position, snapPosition) < 0.1f)
        {
            transform.position = snapPosition;
            doSnap = false;

            LevelControler.Instance.PomeraFun();
            Debug.Log("Ovde pomera");
        }
    }

    /// <summary>
    /// Rounds the coordinate on the slide axis to the nearest integer, then shifts it by the table
    /// offset back toward where the tile was. With an offset of 0.5, x = 2.3 rounds to 2, which is
    /// not above 2.3, so the result is 2.5. With x = 2.7, the coordinate rounds to 3, which is
    /// above 2.7, so the result is 2.5.
    /// </summary>
    Vector2 GetNewSnapPosition()
    {
        float offset = 0f;
        
        if (isOdd) {
            if (isHorizontal) {
                float newPosition = Mathf.Round(transform.position.x);
                if (newPosition > transform.position.x) {
                    offset = 0f - LevelControler.currentTable.oddOffset;
                }
                else {
                    offset = LevelControler.currentTable.oddOffset;
                }

                return new Vector2(newPosition + offset, transform.position.y);
            }
            else {
                float newPosition = Mathf.Round(transform.position.y);
                if (newPosition > transform.position.y) {
                    offset = 0f - LevelControler.currentTable.oddOffset;
                }
                else {
                    offset = LevelControler.currentTable.oddOffset;
                }

                return new Vector2(transform.position.x, newPosition + offset);
            }
        }
        else {
            if (isHorizontal) {
                float newPosition = Mathf.Round(transform.position.x);
                if (newPosition > transform.position.x) {
                    offset = 0f - LevelControler.currentTable.evenOffset;
                }
                else {
                    offset = LevelControler.currentTable.evenOffset;
                }

                return new Vector2(newPosition + offset, transform.position.y);
            }
            else {
                float newPosition = Mathf.Round(transform.position.y);
                if (newPosition > transform.position.y) {
                    offset = 0f - LevelControler.currentTable.evenOffset;
                }
                else {
                    offset = LevelControler.currentTable.evenOffset;
                }

                return new Vector2(transform.position.x, newPosition + offset);
            }
        }

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (isMainTile) {
            if (collider.name.Contains("Finish")) {
                // Only a finish collider to the right of the tile's centre counts.
                if(collider.transform.position.x > transform.position.x)
                {

                    // Clearing the drag flag makes OnEndDrag return early. Disabling the collider
                    // stops further trigger hits.
                    draging = false;
                    doSnap = false;
                    GetComponent<BoxCollider2D>().enabled = false;
                    // The target lies 5 units from the tile, in the direction of the finish. A
                    // tile at (0,0) with the finish at (2,0) gets (5,0).
                    onFinishPosition = transform.position - (5f * (transform.position - collider.transform.position).normalized);

                    //cinematic
                    LevelControler.Instance.WinFun();
                    StartCoroutine(MoveObjectToFinishPosition(onFinishPosition));
                }
            }
        }
    }

    IEnumerator MoveObjectToFinishPosition(Vector2 target)
    {
        float timer = 0.0f;
        // The loop runs for about 1.2 seconds of frame time at up to 15 units per second, which is
        // enough to cover the 5 units. It ends on time whether or not the target was reached.
        while(timer < 1.2f)
        {
            timer += Time.deltaTime;
            transform.position = Vector2.MoveTowards(transform.position, target, 15f * Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        //dialog about finished level
        if (OnLevelFinished != null)
        {
            OnLevelFinished();
        }

        //finish
        LevelControler.Instance.Win2Fun();
    }

}
