/*
 * Moves an object around one of five looping waypoint lists on each physics step.
 * GameManager.Instance.MoveNum selects the list, and each list keeps its own progress index. While
 * GameManager.Instance.CanMove is false, the object stays put and every index returns to 0, so the
 * next movement heads for each list's first point. The position itself is not reset.
 */
using UnityEngine;

public class FollowPath : MonoBehaviour
{
    public enum FollowType
    {
        MoveTowards,
        Lerp
    }

    public FollowType type = FollowType.MoveTowards;
    /// <summary>
    /// Start sets this back to 20 and the type back to MoveTowards, replacing any Inspector values.
    /// </summary>
    public float speed = 20;

    public float maxDistanceTOGoal = .1f;
    public Transform[] points;
    //下吸
    public Transform[] Down;
    private Vector3 InitPos;
    /// <summary>
    /// 左吸
    /// </summary>
    public Transform[] Left;

    public Transform[] Fanpoints;

    public Transform[] Xiepoints;
    /// <summary>
    /// Each list has its own index, so switching MoveNum keeps the others' progress until CanMove
    /// turns false.
    /// </summary>
    private int index;

    private int DownIndex;

    private int LeftIndex;

    int FanIndex = 0;

    int XieIndex = 0;
    void Start()
    {
        speed = 20;
        type = FollowType.MoveTowards;
        InitPos = transform.localPosition;
    }
    void FixedUpdate()
    {
        // Runs before any movement, so no path advances while movement is off.
        if (!GameManager.Instance.CanMove)
        {
            if (index != 0)
                index = 0;
            if (DownIndex != 0)
                DownIndex = 0;
            if (LeftIndex != 0)
                LeftIndex = 0;
            if (FanIndex != 0)
                FanIndex = 0;
            if (XieIndex != 0)
                XieIndex = 0;
            return;
        }
        if (GameManager.Instance.MoveNum == 0)
        {
            // MoveTowards moves at most speed × fixedDeltaTime per step: 0.4 units at speed 20
            // with a 0.02 s step. It lands exactly on the point when within that distance, so the
            // equality check fires on arrival.
            transform.position = Vector3.MoveTowards(transform.position, points[index].position, Time.fixedDeltaTime * speed);
            if (transform.position == points[index].position)
            {
                index++;
                // Wrapping to 0 makes the path loop.
                if (index >= points.Length)
                    index = 0;
            }
        }
        else if(GameManager.Instance.MoveNum == 1)
        {
            // This list moves at half speed, 0.2 units per step under the same settings.
            transform.position = Vector3.MoveTowards(transform.position, Down[DownIndex].position, Time.fixedDeltaTime * speed*0.5f);
            if (transform.position == Down[DownIndex].position)
            {
                DownIndex++;
                if (DownIndex >= Down.Length)
                    DownIndex = 0;
            }
        }
        else if(GameManager.Instance.MoveNum == 2)
        {
            transform.position = Vector3.MoveTowards(transform.position, Left[LeftIndex].position, Time.fixedDeltaTime * speed );
            if (transform.position == Left[LeftIndex].position)
            {
                LeftIndex++;
                if (LeftIndex >= Left.Length)
                    LeftIndex = 0;
            }
        }
        
        else if(GameManager.Instance.MoveNum ==3)
        {
            transform.position = Vector3.MoveTowards(transform.position, Fanpoints[FanIndex].position, Time.fixedDeltaTime * speed );
            if (transform.position == Fanpoints[FanIndex].position)
            {
                FanIndex++;
                if (FanIndex >= Fanpoints.Length)
                    FanIndex = 0;
            }
        }
        else if(GameManager.Instance.MoveNum == 4)
        {
            // MoveNum values other than 0 to 4 match no branch, so the object stays still.
            transform.position = Vector3.MoveTowards(transform.position, Xiepoints[XieIndex].position, Time.fixedDeltaTime * speed );
            if (transform.position == Xiepoints[XieIndex].position)
            {
                XieIndex++;
                if (XieIndex >= Xiepoints.Length)
                    XieIndex = 0;
            }
        }
    }

}
