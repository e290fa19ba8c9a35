/*
 * Shows an integer on four rotating digit wheels. Each frame, Update splits number into thousands,
 * hundreds, tens and ones. It then eases each wheel toward 36 degrees per digit about X. Other
 * components set number from outside.
 */
using System;
using UnityEngine;

[Serializable]
public class IONumberWheel : MonoBehaviour
{
	public Quaternion initialRotation;
	public Quaternion targetRotation;
	public int number;
	public int thousands;
	public int hundreds;
	public int tens;
	public int ones;
	public float rotationRate;
	public GameObject thousandsWheel;
	public GameObject hundredsWheel;
	public GameObject tensWheel;
	public GameObject onesWheel;
	private GameObject theGame;

	public IONumberWheel()
	{
		rotationRate = 2;
	}

	public virtual void Start()
	{
		initialRotation = transform.rotation;
		targetRotation = initialRotation;
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		DetermineDigits();
		RotateDigitWheels();
	}

	public virtual void DetermineDigits()
	{
		// Splits by place value with integer division; for example 4372 gives 4, then remainder
		// 372 gives 3, 7 and 2. Values of 10000 or more leave thousands above 9, and negative
		// numbers yield negative digits.
		thousands = (number - number % 1000) / 1000;
		var remainder = number - thousands * 1000;
		hundreds = (remainder - remainder % 100) / 100;
		remainder -= hundreds * 100;
		tens = (remainder - remainder % 10) / 10;
		remainder -= tens * 10;
		ones = remainder;
	}

	public virtual void RotateDigitWheels()
	{
		// 360 / 10 is integer 36, a tenth of a turn per digit. Each frame the Slerp covers a
		// fraction deltaTime times rotationRate of the remaining angle, so the wheel eases in
		// rather than snapping.
		var thousandsWheelTargetRotation = Quaternion.Euler(thousands * (360 / 10), 0, 90);
		thousandsWheel.transform.rotation = Quaternion.Slerp(((Transform)thousandsWheel.GetComponent(typeof(Transform))).rotation, thousandsWheelTargetRotation, Time.deltaTime * rotationRate);
		var hundredsWheelTargetRotation = Quaternion.Euler(hundreds * (360 / 10), 0, 90);
		hundredsWheel.transform.rotation = Quaternion.Slerp(((Transform)hundredsWheel.GetComponent(typeof(Transform))).rotation, hundredsWheelTargetRotation, Time.deltaTime * rotationRate);
		var tensWheelTargetRotation = Quaternion.Euler(tens * (360 / 10), 0, 90);
		tensWheel.transform.rotation = Quaternion.Slerp(((Transform)tensWheel.GetComponent(typeof(Transform))).rotation, tensWheelTargetRotation, Time.deltaTime * rotationRate);
		var onesWheelTargetRotation = Quaternion.Euler(ones * (360 / 10), 0, 90);
		onesWheel.transform.rotation = Quaternion.Slerp(((Transform)onesWheel.GetComponent(typeof(Transform))).rotation, onesWheelTargetRotation, Time.deltaTime * rotationRate);
	}

    public virtual void Main()
    {
    }
}
