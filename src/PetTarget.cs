/*
 * Every three seconds, points the pet's BehaviourController at the animal mob nearest to it, as
 * reported by the object tagged MOBManager.
 */
using UnityEngine;
using System.Collections;

public class PetTarget : MonoBehaviour 
{

	private MOBManagement mobManager;
	private BehaviourController controller;
	
	IEnumerator Start () 
	{
		mobManager = GameObject.FindGameObjectWithTag("MOBManager").GetComponent<MOBManagement>();
		controller = gameObject.GetComponent<BehaviourController>();
		
		while(true)
		{
			yield return new WaitForSeconds(3f);
			controller.target = mobManager.closestAnimalMob(transform.position);
		}
	}
}
