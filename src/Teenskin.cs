using UnityEngine;

public class Teenskin : MonoBehaviour
{
	public int index;
	public Material skin;
	public Texture[] skintexture; 
	public bool israndom=false;// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{


	}

}
