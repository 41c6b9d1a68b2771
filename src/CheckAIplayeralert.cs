/*
 * When this object is disabled, every AI character in UIcontrol's AllAIagents within 10 units of
 * it is told to run away.
 */
using UnityEngine;

public class CheckAIplayeralert : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    private void OnDisable()
    {
		float Dist = 0;
		if(UIcontrol.Obj)
		{
			for (int i = 0; i < UIcontrol.Obj.AllAIagents.Count; i++)
			{
				Dist = Vector3.Distance(transform.position , UIcontrol.Obj.AllAIagents[i].transform.position);

				if(Dist < 10f)
				{
					UIcontrol.Obj.AllAIagents[i].Runaway();
				}
			}
		}
    }


}
