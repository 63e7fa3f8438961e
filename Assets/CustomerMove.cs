/*
 * Walks a character through an ordered waypoint list on top of AILerp path following, running each
 * waypoint's callback on arrival and then planning toward the next one. currentWaypoint indexes
 * the active target; AddWaypoint and MoveWaypoint replan when they touch it, and Pause and Resume
 * toggle canMove. After the last waypoint's callback the game object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using UnityEngine.SceneManagement;
using System;

public class CustomerMove : AILerp
{

	public Animator animator;

	public List<Waypoint> waypoints;

	public int currentWaypoint = 0;

	[Serializable]
	public class Waypoint
	{
		public Vector3 position;
		public delegate void Action ();
		public Action action;
		public string name;
	}

	public delegate void Action ();
	public Action action;

	public Vector3 tempDestination;

	public Vector3 finalDestination;

	public bool movingToFinal;

	public Rigidbody m_rigidbody;

	/// <summary>
	/// The callback runs before advancing, so a Pause inside it stops the character before it heads
	/// for the next waypoint.
	/// </summary>
	public override void OnTargetReached()
	{
		if (waypoints[currentWaypoint].action != null)
		{
			waypoints[currentWaypoint].action();
		}
		if (NextWaypoint() == false)
		{
			//if we can't move to the next waypoint, remove it
			Destroy(gameObject);
		}
	}

	public void StartMove()
	{
		if (waypoints != null && waypoints.Count > 0 && waypoints[0] != null)
		{
			destination = waypoints[0].position;
			currentWaypoint=0;
		}
		SearchPath();
		canMove = true;
	}

	/// <summary>
	/// Returns false at the last waypoint or with no list, leaving destination unchanged.
	/// </summary>
	public bool NextWaypoint()
	{
		if (waypoints != null && currentWaypoint < waypoints.Count - 1)
		{
			destination = waypoints[currentWaypoint + 1].position;
			SearchPath();
			currentWaypoint++;
			return true;
		}
		
		return false;
	}

	public void AddWaypoint(Waypoint waypoint, int position=0)
	{
		// Inserting before the current index shifts it up with the current target; the path is
		// re-planned only when the insert lands on the current index.
		waypoints.Insert(position,waypoint);
		if (position < currentWaypoint)
			currentWaypoint++;
		if (currentWaypoint == position)
		{
			destination = waypoint.position;
			SearchPath();
		}
	}

	public void MoveWaypoint(int i, Vector3 position)
	{
		waypoints[i].position = position;
		if (currentWaypoint == i)
		{
			destination = waypoints[i].position;
			SearchPath();
		}
	}

	public void ClearAction(int i)
	{
		waypoints[i].action = null;
	}

	public void Pause()
	{
		canMove = false;
	}

	public void Resume()
	{
		canMove = true;
	}

	public void ChangeSpeed(int speed)
	{
		this.speed = speed;
	}

	/// <summary>
	/// Animator Speed is 20 whenever movement is allowed and 0 when paused, regardless of actual
	/// velocity.
	/// </summary>
	void FixedUpdate(){
		if (animator != null)
			animator.SetFloat("Speed", canMove ? 20 : 0);
	}



}
