/*
 * Enumerates five API environments, numbered from Sandbox at 0 to Live at 4.
 */
using UnityEngine;

public enum APIMode
{
	Sandbox = 0,
	Dev = 1,
	Alpha = 2,
	Beta = 3,
	Live = 4
}
