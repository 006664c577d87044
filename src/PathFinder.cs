/*
 * Moves this object around a closed loop of five waypoints found by name at Start, heading
 * straight toward the current one at moveSpeed units per second while turning to face it. Within 2
 * units of a waypoint it moves on to the next, wrapping from the last back to the first.
 */
using UnityEngine;

public class PathFinder : MonoBehaviour {
   
	private GameObject currentWayPoint;
	private GameObject[] wayPoints = new GameObject[5];
    private int currentIndex;
    private float minimumDistance =2f;
    public float moveSpeed;
	// Use this for initialization
	void Start () {
	
	AssignPositions();
			
	currentWayPoint = wayPoints[0];
	currentIndex =0;
	
	}
	void AssignPositions()
	{
	// GameObject.Find returns null when no active object has the name, which makes Update throw.
	wayPoints[0] = GameObject.Find("googleAnalyticss");
	wayPoints[1] = GameObject.Find("p2");
	wayPoints[2] = GameObject.Find("p3");
	wayPoints[3] = GameObject.Find("p4");
	wayPoints[4] = GameObject.Find("p5");
		}
	// Update is called once per frame
	void Update () {
	
	MoveTowardWaypoint();
	
	if(Vector3.Distance(currentWayPoint.transform.position,transform.position) < minimumDistance)
		{
		currentIndex ++;
			if(currentIndex > wayPoints.Length -1)
				{
				currentIndex = 0;
				}
		currentWayPoint = wayPoints[currentIndex];
		}
	}
	private void MoveTowardWaypoint()
		{
		Vector3 diff =   currentWayPoint.transform.position - transform.position;
		Vector3 moveStep = (diff.normalized) * moveSpeed * Time.deltaTime;
		transform.position += moveStep;
		// Slerp with t = deltaTime covers only part of the turn each frame, so the object turns
		// gradually.
		transform.rotation  = Quaternion.Slerp(transform.rotation , Quaternion.LookRotation(diff),1 * Time.deltaTime);
		}
}
