/*
 * Water quality levels, declared from high to low with values 2 down to 0.
 */
using UnityEngine;

public enum WaterQuality {
	High = 2,
	Medium = 1,
	Low = 0
}
