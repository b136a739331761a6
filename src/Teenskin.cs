using UnityEngine;

public class Teenskin : MonoBehaviour
{
	public int index;
	public Material skin;
	public Texture[] skintexture; 
	public bool israndom=false;// Use this for initialization
	void Start ()
	{
		skin.mainTexture = skintexture[israndom ? Random.Range(0, skintexture.Length) : index];
	}
	
	// Update is called once per frame
	void Update ()
	{


	}

}
