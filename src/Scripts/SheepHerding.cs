/*
 * Tracks, each physics step, which sheep the dog is herding and where the herd's centre lies.
 * Sheep reads both through IsSheepListed and HerdPosition. HerdPosition is computed from the
 * previous step's list before membership is updated, and it keeps its last value while the list is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SheepHerding : MonoBehaviour
{
	float herdingDistance = 10.0f;
	float herdDistance = 10.0f;
	
	GameObject[] Sheeps;
	GameObject SheepdogObj;
	
	public Vector3 HerdPosition;
	
	public List<GameObject> HerdedSheep = new List<GameObject>();
	public List<GameObject> AddSheep = new List<GameObject>();
	
	void FixedUpdate()
	{
		SheepdogObj = GameObject.FindGameObjectWithTag("sheepdog");
	
		Sheeps = GameObject.FindGameObjectsWithTag("sheep");
		
		if(Sheeps.Length == 0)
		{
			AddSheep.Clear ();
			HerdedSheep.Clear ();
		}
		
		if(HerdedSheep.Count > 0)
		{
			Vector3 averagePosition = Vector3.zero;
			
			foreach(GameObject Sheep in HerdedSheep)
			{
				averagePosition += Sheep.transform.position;
			}
			
			// The centre is found in two passes. The mean of the listed sheep selects every sheep
			// within 10 units of it, and HerdPosition is the mean of those sheep.
			Vector3 averagePositionTemp = averagePosition / HerdedSheep.Count;
			
			foreach(GameObject Sheep in Sheeps)
			{
				float distanceTo = Vector3.Distance(new Vector3(Sheep.transform.position.x, 0.0f, Sheep.transform.position.z), averagePositionTemp);
				if(distanceTo < herdDistance)
				{
					AddSheep.Add(Sheep);
				}
			}
			
			Vector3 averagePosition2 = Vector3.zero;
			
			foreach(GameObject Sheep in AddSheep	)
			{
				averagePosition2 += Sheep.transform.position;
			}
			
			HerdPosition = averagePosition2 / AddSheep.Count;
			
			AddSheep.Clear();
		}
		
		foreach(GameObject Sheep in Sheeps)
		{
			float distanceTo = Vector3.Distance(new Vector3(Sheep.transform.position.x, 0.0f, Sheep.transform.position.z), new Vector3(SheepdogObj.transform.position.x, 0.0f, SheepdogObj.transform.position.z));

			// A sheep joins when it is closer than 10 units to the dog and leaves when it is
			// farther. At exactly 10 its membership stays as it is.
			if(IsSheepListed(Sheep) == false)
			{
				if(distanceTo < herdingDistance)
				{
					HerdedSheep.Add(Sheep);
				}
			}
			else
			{
				if(distanceTo > herdingDistance)
				{
					HerdedSheep.Remove(Sheep);
				}
			}
		}
	}
	
	public bool IsSheepListed(GameObject sheepSearched)
	{
		foreach (GameObject Sheep in HerdedSheep)
		{
			if(sheepSearched == Sheep)
			{
				return true;
			}
		}
		
		return false;
	}
}
