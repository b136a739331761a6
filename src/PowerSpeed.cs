using UnityEngine;
using System.Collections;

public class PowerSpeed : MonoBehaviour
{
public static PowerSpeed instant;
public float _power=0f;

// Use this for initialization
void Start ()
{
    instant=this;
}

// Update is called once per frame
void Update ()
{
}
/// <summary>
/// Raises vehicleSpeed by 50, then 5 more, and takes all 55 back after 7.5 s.
/// </summary>
public IEnumerator powerup()
{
    yield return new WaitForSeconds(3.5f);
    CarMotor.instance.vehicleSpeed+=50;
    yield return new WaitForSeconds(1.5f);
    CarMotor.instance.vehicleSpeed+=5;
    yield return new WaitForSeconds(2.5f);
    CarMotor.instance.vehicleSpeed-=55;
}
}
