/*
 * Shatters this object through its ShatterTool when something tagged Player hits it. It also
 * offers a scatter sequence: a random, mostly upward constant force for 0.1 s, after which the
 * object is destroyed 5 s later.
 */
using UnityEngine;

public class ShatterScatterScript : MonoBehaviour
{
	ConstantForce cf;
	GameObject Hut;
	Rigidbody Rigid;
	float requiredForce=0.000001f;
	// Use this for initialization
	void Start()
	{
		cf=GetComponent<ConstantForce>();
		Rigid=GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.CompareTag("Player"))
		{
			foreach (ContactPoint contact in collision.contacts)
			{   
				// Shatters at the first contact that belongs to the colliding collider, then
				// stops.
				if (contact.otherCollider == collision.collider)
				{
					GetComponent<ShatterTool>().Shatter(contact.point );
					break;
				}
			}
		}
	}

	public void startScatter()
	{
		float x=Random.Range(-0.5f,0.5f);
		float y=Random.Range(0.5f,10.5f);
		float z=Random.Range(-0.5f,0.5f);
		cf.force=new Vector3(x,y,z);
		Invoke("stopScatter",0.1f);
	}
	void stopScatter()
	{
		cf.force=Vector3.zero;
		Invoke("removePieces",5.0f);
	}
	void removePieces()
	{
		Destroy(gameObject);
	}
}
