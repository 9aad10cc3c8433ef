/*
 * Plain data holder with a single settable Interior flag.
 */
using UnityEngine;

public class ColorSetting
{

	public bool Interior { get; set; }
}
