/*
 * Builds xz waypoint lists that PlayInRoom and LeaveTheRoom follow. The path to a room runs from
 * just in front of the pay point, along to the door column, then to the door. It then follows that
 * room's serialized waypoints and, except for room 5, ends at the machine's enterPos. The exit
 * path starts at the visitor's current position, follows the room's exit waypoints, and ends at
 * this object's first three children.
 */
using System.Collections.Generic;
using UnityEngine;

public class WayPointManager : MonoBehaviour
{
    [SerializeField]
    Transform m_allRoomDoor;

    public WayPointUnit Room5EnterPoint;

    [SerializeField]
    private WayPointUnit[] Pay2Room1;

    [SerializeField]
    private WayPointUnit[] Pay2Room2;

    [SerializeField]
    private WayPointUnit[] Pay2Room3;

    [SerializeField]
    private WayPointUnit[] Pay2Room4;

    [SerializeField]
    private WayPointUnit[] Room1ToEnd;

    [SerializeField]
    private WayPointUnit[] Room2ToEnd;

    [SerializeField]
    private WayPointUnit[] Room3ToEnd;

    [SerializeField]
    private WayPointUnit[] Room4ToEnd;

    public List<Vector3> GetWay_Pay2Room(PayRoomPoint beginPayPoint, int roomId, Machine targetMachine, bool isReverse)
    {
        List<Vector3> pathNodes = new List<Vector3>();
        // Starts just in front of the counter, stepping out by 1.5 line intervals; isReverse
        // flips the side.
        pathNodes.Add(new Vector3(beginPayPoint.transform.position.x, beginPayPoint.transform.position.y, beginPayPoint.transform.position.z + (isReverse ? 1 : -1) * -0.3f) - (isReverse ? 1 : -1) * beginPayPoint.m_intervalDistanceOfLine * 1.5f);
        // Same z as the first point but at the door's x, so the visitor moves along x to line up
        // with the door.
        pathNodes.Add(new Vector3(m_allRoomDoor.position.x, m_allRoomDoor.position.y, beginPayPoint.transform.position.z + (isReverse ? 1 : -1) * -0.3f));

        // Door point on the xz plane: y becomes 0, x and z are kept.
        pathNodes.Add(m_allRoomDoor.position.Math_Vector3toVector2xz());

        // Room ids map one lower onto the arrays: room 2 uses Pay2Room1, and so on up to room 5
        // using Pay2Room4. Any other id, including 1, keeps Pay2Room1.
        WayPointUnit[] wayPoints = Pay2Room1;
        switch (roomId)
        {
            case 2:
                wayPoints = Pay2Room1;
                break;
            case 3:
                wayPoints = Pay2Room2;
                break;
            case 4:
                wayPoints = Pay2Room3;
                break;
            case 5:
                wayPoints = Pay2Room4;
                break;
        }

        if (wayPoints != null && wayPoints.Length > 0)
        {
            for (int i = 0; i < wayPoints.Length; i++)
            {
                pathNodes.Add(wayPoints[i].transform.position.Math_Vector3toVector2xz());
            }
        }

        // Room 5 paths end at its last waypoint. PlayInRoom later uses Room5EnterPoint for that
        // room.
        if (roomId != 5)
        {
            pathNodes.Add(targetMachine.Model.GetChild(0).Find("enterPos").position.Math_Vector3toVector2xz());
        }
        return pathNodes;
    }

    public List<Vector3> GetWay_Room2End(Customer owner,int roomId)
    {
        List<Vector3> pathNodes = new List<Vector3>();
        pathNodes.Add(owner.transform.position.Math_Vector3toVector2xz());

        // Uses the same room-id mapping as GetWay_Pay2Room: room 2 uses Room1ToEnd, other ids keep
        // Room1ToEnd.
        WayPointUnit[] wayPoints = Room1ToEnd;
        switch (roomId)
        {
            case 2:
                wayPoints = Room1ToEnd;                              
                break;
            case 3:
                wayPoints = Room2ToEnd;
                break;
            case 4:
                wayPoints = Room3ToEnd;
                break;
            case 5:
                wayPoints = Room4ToEnd;
                break;
        }
       
        if (wayPoints != null && wayPoints.Length > 0)
        {
            for (int i = 0; i < wayPoints.Length; i++)
            {
                pathNodes.Add(wayPoints[i].transform.position.Math_Vector3toVector2xz());
            }
        }

        // This object needs at least three children, which form the common final stretch of every
        // exit path.
        pathNodes.Add(this.transform.GetChild(0).position.Math_Vector3toVector2xz());
        pathNodes.Add(this.transform.GetChild(1).position.Math_Vector3toVector2xz());
        pathNodes.Add(this.transform.GetChild(2).position.Math_Vector3toVector2xz());
        return pathNodes;
    }
}
