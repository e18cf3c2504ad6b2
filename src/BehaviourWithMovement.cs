/*
 * Walks a customer through a list of waypoints one at a time, with Behave called repeatedly to
 * advance it. SetPathNodes must run first, with at least one node, since it resets the index and
 * sets the first destination. Subclasses override ArriveIn for what happens after the last node
 * and PlayMovingActionType for the walking animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class BehaviourWithMovement : IBehaviour
{
    #region Construction

    public BehaviourWithMovement(Customer owner)
    {
        m_owner = owner;
        m_movement = new Movement(m_owner);
    }

    #endregion


    #region Helper Method

    public void SetPathNodes(List<Vector3> pathNodes)
    {
        m_pathNodes = pathNodes;
        m_currentNodeIndex = 0;
        BeganToMove();
    }

    #endregion

    #region IBehaviour Implementation

    public void Behave()
    {
        if (m_isArrive)
        {
            ArriveIn();
            return;
        }

        PlayMovingActionType();

        // The owner keeps moving until its position, flattened by EasyMath, compares equal to the
        // current node.
        if (m_currentNode != EasyMath.Math_Vector3toVector2xz(m_owner.transform.position))
        {
            m_movement.Move();
        }
        else
        {
            NextNode();

        }
    }
    #endregion

    #region Private Method

    private void BeganToMove()
    {
        m_isArrive = false;
        SetNode(m_currentNodeIndex);
    }

    private void SetNode(int index)
    {
        m_currentNode = m_pathNodes[index];
        m_movement.Destination = m_currentNode;
    }

    private void NextNode()
    {
        // At the last index the arrive flag is set and the same node is reassigned. With 3 nodes,
        // reaching node 2 ends the walk.
        if (m_pathNodes.Count - 1 <= m_currentNodeIndex)
        {
            m_isArrive = true;
        }
        else
        {
            m_currentNodeIndex++;
        }
        SetNode(m_currentNodeIndex);
    }
    #endregion

    #region Override Method

    protected virtual void ArriveIn()
    {
        //一个节点的运动结束，可以用做之后对别的物体的行为。
    }

    protected virtual void PlayMovingActionType()
    {
        m_owner.SetAnimatorController(AnimatorControllerType.Run);
    }

    #endregion

    #region Fields
    protected readonly Customer m_owner;

    private readonly Movement m_movement;

    private List<Vector3> m_pathNodes;

    private int m_currentNodeIndex;
    private Vector3 m_currentNode;
    private bool m_isArrive;

    #endregion
}
