/*
 * Gives the skinned mesh a random material from Allmat at start; integer Random.Range picks an
 * index from 0 to Length-1.
 */
using UnityEngine;

public class Getrandomtextures : MonoBehaviour {

	public SkinnedMeshRenderer Objtoassignmat;

	public Material[] Allmat;

	void Start () 
	{
		
		if(Objtoassignmat)
		{
			Objtoassignmat.material = Allmat[Random.Range(0 , Allmat.Length)];
		}
		
	}

}
