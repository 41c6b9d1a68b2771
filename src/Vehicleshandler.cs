/*
 * Spawns one randomly chosen vehicle prefab, numbered 1 to 11 under Resources/Prefabs, at each
 * spawn point, and repositions vehicles when they reach a reset trigger. Vehicles add themselves
 * to _Allvehicles in their Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Vehicleshandler : MonoBehaviour
{
		public static Vehicleshandler Obj;

		public GameObject[] points;
		public GameObject[] Trackpoints;
		public List<Vehiclemove> _Allvehicles;



		void Awake ()
		{
				Obj = this;
				for (int i=0; i<points.Length; i++) {
						Instantiate (Resources.Load ("Prefabs/AI_Moving_Vehicle"+Random.Range(1,12)), points [i].transform.position, points [i].transform.rotation);
			}
		}

		public void Swaptrack (Vehiclemove _vehicle,int indexvalue)
		{
				Vector3 Vehiclepos=_vehicle.transform.position;
				Vector3 trackPos=Trackpoints[indexvalue].transform.position;
				// Keeps the vehicle's own height and takes only x, z and the rotation from the
				// track point.
				_vehicle.transform.position = new Vector3(trackPos.x, Vehiclepos.y, trackPos.z);
				_vehicle.transform.eulerAngles=Trackpoints[indexvalue].transform.eulerAngles;
		}




}
